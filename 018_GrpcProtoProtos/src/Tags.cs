#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos;

public abstract partial class Tags
{
    /// <summary>
    /// Every descriptor passes this string as its service part, and gRPC joins it with the method
    /// name to form the call path "/services.Tags/&lt;name&gt;". For example, IsConnected travels
    /// as /services.Tags/IsConnected. Editing this one string changes all 153 paths at once, and a
    /// server that hosts a different service name answers every call with status Unimplemented. It
    /// comes first because static initializers run from top to bottom; a descriptor built before it
    /// would capture null.
    /// </summary>
    static readonly string __ServiceName = "services.Tags";

    /// <summary>
    /// The request marshaller for CheckTagsChangedStream pairs the shared serializer with the
    /// message parser. The method group ParseFrom binds to its byte[] overload because
    /// Marshallers.Create expects a Func&lt;byte[], T&gt;. Bytes that are not a valid message make
    /// ParseFrom throw InvalidProtocolBufferException, so a corrupt payload fails the call instead
    /// of producing a null or partial message. Because this call streams from the client, this
    /// marshaller runs once for every message written, not once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckTagsChangedStreamRequest> __Marshaller_services_CheckTagsChangedStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CheckTagsChangedStreamRequest.Parser.ParseFrom);
    /// <summary>
    /// Decodes the single reply that ends CheckTagsChangedStream. In a client-streaming call the
    /// reply parser runs only once, no matter how many requests were written before it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckTagsChangedStreamReply> __Marshaller_services_CheckTagsChangedStreamReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CheckTagsChangedStreamReply.Parser.ParseFrom);
    /// <summary>
    /// The request marshaller for the second client-streaming call. Its serialize cost grows with
    /// the number of messages the caller writes, while the reply marshaller on the next field runs
    /// once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest> __Marshaller_services_CheckCommunicationChangedStreamRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest.Parser.ParseFrom);
    /// <summary>
    /// Parses the one CheckCommunicationChangedStreamReply that the server returns for the whole
    /// request stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> __Marshaller_services_CheckCommunicationChangedStreamReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply.Parser.ParseFrom);
    /// <summary>
    /// From this pair on, most marshallers serve unary calls, where each runs exactly once per
    /// call: one request serialized, one reply parsed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsConnectedRequest> __Marshaller_services_IsConnectedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsConnectedRequest.Parser.ParseFrom);
    /// <summary>
    /// Typed to IsConnectedReply, so the Method&lt;,&gt; that uses it must name the same reply
    /// type. Pairing it with any other reply type does not compile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsConnectedReply> __Marshaller_services_IsConnectedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsConnectedReply.Parser.ParseFrom);
    /// <summary>
    /// The request and reply for GetRedundantStatus have their own classes, so either class can
    /// gain fields without touching any other call's contract.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundantStatusRequest> __Marshaller_services_GetRedundantStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetRedundantStatusRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundantStatusReply> __Marshaller_services_GetRedundantStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetRedundantStatusReply.Parser.ParseFrom);
    /// <summary>
    /// ViewPing gets its own pair even if its fields happen to match another message's, because a
    /// Marshaller&lt;T&gt; is fixed to one message class and cannot be shared across classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ViewPingRequest> __Marshaller_services_ViewPingRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ViewPingRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ViewPingReply> __Marshaller_services_ViewPingReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ViewPingReply.Parser.ParseFrom);
    /// <summary>
    /// The CheckNumberOfViewers pair is used only by the descriptor of that name. Nothing else in
    /// this class reads these two fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckNumberOfViewersRequest> __Marshaller_services_CheckNumberOfViewersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CheckNumberOfViewersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckNumberOfViewersReply> __Marshaller_services_CheckNumberOfViewersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CheckNumberOfViewersReply.Parser.ParseFrom);
    /// <summary>
    /// The RemoveViewer request and reply marshallers. Like every other pair, they are created once
    /// when the class initializes and reused for every call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveViewerRequest> __Marshaller_services_RemoveViewerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveViewerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveViewerReply> __Marshaller_services_RemoveViewerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveViewerReply.Parser.ParseFrom);
    /// <summary>
    /// Begins a run of single-tag lookup pairs: full name, property, type, size, size property
    /// name, dynamic size property, members and manager name. Each lookup is a separate unary call
    /// with its own message classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFullTagNameRequest> __Marshaller_services_GetFullTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetFullTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFullTagNameReply> __Marshaller_services_GetFullTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetFullTagNameReply.Parser.ParseFrom);
    /// <summary>
    /// The marshaller for GetPropertyFromNameRequest. Its nearby relatives GetPropertyFromTag and
    /// GetPropertiesFromTag(s) use different classes further down, so the names must not be mixed
    /// when building requests.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromNameRequest> __Marshaller_services_GetPropertyFromNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertyFromNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromNameReply> __Marshaller_services_GetPropertyFromNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertyFromNameReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTagType. Its reply is decoded by GetTagTypeReply.Parser, so the reply class
    /// must keep its field numbers stable for old and new peers to agree.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagTypeRequest> __Marshaller_services_GetTagTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagTypeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagTypeReply> __Marshaller_services_GetTagTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagTypeReply.Parser.ParseFrom);
    /// <summary>
    /// Covers GetTagSize. Renaming the message class here without renaming it in the matching
    /// descriptor would break compilation, which keeps each pair consistent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagSizeRequest> __Marshaller_services_GetTagSizeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagSizeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagSizeReply> __Marshaller_services_GetTagSizeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagSizeReply.Parser.ParseFrom);
    /// <summary>
    /// GetSizePropertyName and GetDynamicSizeProperty, two fields below, are distinct calls with
    /// distinct message classes, despite their similar names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSizePropertyNameRequest> __Marshaller_services_GetSizePropertyNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetSizePropertyNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSizePropertyNameReply> __Marshaller_services_GetSizePropertyNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetSizePropertyNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDynamicSizePropertyRequest> __Marshaller_services_GetDynamicSizePropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetDynamicSizePropertyRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDynamicSizePropertyReply> __Marshaller_services_GetDynamicSizePropertyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetDynamicSizePropertyReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTagMembers, used only by the GetTagMembers descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagMembersRequest> __Marshaller_services_GetTagMembersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagMembersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagMembersReply> __Marshaller_services_GetTagMembersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagMembersReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetManagerNameFromTagName. It is the last of the single-tag lookup pairs before
    /// the streaming LoadAllTagsDataWatcher pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest> __Marshaller_services_GetManagerNameFromTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetManagerNameFromTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetManagerNameFromTagNameReply> __Marshaller_services_GetManagerNameFromTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetManagerNameFromTagNameReply.Parser.ParseFrom);
    /// <summary>
    /// The LoadAllTagsDataWatcher request is parsed once per call. The reply marshaller on the next
    /// field decodes every message the server streams back, so it may run many times in one call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest> __Marshaller_services_LoadAllTagsDataWatcherRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest.Parser.ParseFrom);
    /// <summary>
    /// Runs once for each reply message in the LoadAllTagsDataWatcher server stream, including zero
    /// times if the server ends the stream without sending anything.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Marshaller_services_LoadAllTagsDataWatcherReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply.Parser.ParseFrom);
    /// <summary>
    /// The first of three pairs named Initialize, Read and Finalize for feeder items. The three
    /// pairs are independent; nothing in these fields links the calls, so any required ordering
    /// between them is up to the server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest> __Marshaller_services_InitializeRetrieveFeederItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply> __Marshaller_services_InitializeRetrieveFeederItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for ReadFeededItems, spelled as it stands. The descriptor refers to this exact
    /// field name and uses the string "ReadFeededItems" as its wire name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFeededItemsRequest> __Marshaller_services_ReadFeededItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadFeededItemsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFeededItemsReply> __Marshaller_services_ReadFeededItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadFeededItemsReply.Parser.ParseFrom);
    /// <summary>
    /// The closing member of the feeder-items trio. Its request and reply classes are separate from
    /// those of the Initialize and Read calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest> __Marshaller_services_FinalizeRetrieveFeederItemsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply> __Marshaller_services_FinalizeRetrieveFeederItemsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply.Parser.ParseFrom);
    /// <summary>
    /// The alarm-limit section starts here. For each limit kind it repeats one shape, Enable,
    /// EnableEx and Disable, each with its own request and reply class. The kinds appear in this
    /// order: LoLo, Lo, HiHi, Enumeration, Hi, Deviation, WatchDog, Freeze, BooleanTrue and
    /// BooleanFalse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoRequest> __Marshaller_services_EnableLoLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoReply> __Marshaller_services_EnableLoLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoLoReply.Parser.ParseFrom);
    /// <summary>
    /// Typed to EnableLoLoExRequest, so a caller of EnableLoLoEx must build that class, not
    /// EnableLoLoRequest. The two calls are bound to separate marshallers and separate wire names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoExRequest> __Marshaller_services_EnableLoLoExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoLoExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoExReply> __Marshaller_services_EnableLoLoExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoLoExReply.Parser.ParseFrom);
    /// <summary>
    /// DisableLoLo closes the LoLo trio. Its request and reply classes are separate from both
    /// Enable variants.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoLoRequest> __Marshaller_services_DisableLoLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableLoLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoLoReply> __Marshaller_services_DisableLoLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableLoLoReply.Parser.ParseFrom);
    /// <summary>
    /// The Lo trio starts here with the same three-call shape as LoLo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoRequest> __Marshaller_services_EnableLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoReply> __Marshaller_services_EnableLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoReply.Parser.ParseFrom);
    /// <summary>
    /// The Ex variant of Lo. It has its own request class, like every other Ex variant in this
    /// section.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoExRequest> __Marshaller_services_EnableLoExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoExReply> __Marshaller_services_EnableLoExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableLoExReply.Parser.ParseFrom);
    /// <summary>
    /// The Disable pair for Lo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoRequest> __Marshaller_services_DisableLoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoReply> __Marshaller_services_DisableLoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableLoReply.Parser.ParseFrom);
    /// <summary>
    /// The HiHi trio starts here. Hi itself appears later, after Enumeration, so the section is not
    /// grouped by name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiRequest> __Marshaller_services_EnableHiHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiReply> __Marshaller_services_EnableHiHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiHiReply.Parser.ParseFrom);
    /// <summary>
    /// The EnableHiHiEx pair, typed to its own Ex request and reply classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiExRequest> __Marshaller_services_EnableHiHiExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiHiExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiExReply> __Marshaller_services_EnableHiHiExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiHiExReply.Parser.ParseFrom);
    /// <summary>
    /// The Disable pair that completes the HiHi trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiHiRequest> __Marshaller_services_DisableHiHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableHiHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiHiReply> __Marshaller_services_DisableHiHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableHiHiReply.Parser.ParseFrom);
    /// <summary>
    /// Enumeration is the only limit kind without an Ex pair. Code that expects three calls for
    /// every kind finds only EnableEnumeration and DisableEnumeration here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableEnumerationRequest> __Marshaller_services_EnableEnumerationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableEnumerationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableEnumerationReply> __Marshaller_services_EnableEnumerationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableEnumerationReply.Parser.ParseFrom);
    /// <summary>
    /// The second and last pair for Enumeration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableEnumerationRequest> __Marshaller_services_DisableEnumerationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableEnumerationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableEnumerationReply> __Marshaller_services_DisableEnumerationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableEnumerationReply.Parser.ParseFrom);
    /// <summary>
    /// The Hi trio starts here, placed after Enumeration rather than next to HiHi.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiRequest> __Marshaller_services_EnableHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiReply> __Marshaller_services_EnableHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiReply.Parser.ParseFrom);
    /// <summary>
    /// The EnableHiEx pair. Like the others, it is independent of the plain EnableHi pair above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiExRequest> __Marshaller_services_EnableHiExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiExReply> __Marshaller_services_EnableHiExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableHiExReply.Parser.ParseFrom);
    /// <summary>
    /// The DisableHi pair, which completes the Hi trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiRequest> __Marshaller_services_DisableHiRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiReply> __Marshaller_services_DisableHiReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableHiReply.Parser.ParseFrom);
    /// <summary>
    /// The Deviation trio follows the same Enable, EnableEx and Disable shape.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationRequest> __Marshaller_services_EnableDeviationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableDeviationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationReply> __Marshaller_services_EnableDeviationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableDeviationReply.Parser.ParseFrom);
    /// <summary>
    /// The EnableDeviationEx pair, with its own request class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationExRequest> __Marshaller_services_EnableDeviationExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableDeviationExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationExReply> __Marshaller_services_EnableDeviationExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableDeviationExReply.Parser.ParseFrom);
    /// <summary>
    /// The DisableDeviation pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableDeviationRequest> __Marshaller_services_DisableDeviationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableDeviationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableDeviationReply> __Marshaller_services_DisableDeviationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableDeviationReply.Parser.ParseFrom);
    /// <summary>
    /// The WatchDog trio starts here. Note the capital D in WatchDog, which must match the message
    /// class names exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogRequest> __Marshaller_services_EnableWatchDogRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableWatchDogRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogReply> __Marshaller_services_EnableWatchDogReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableWatchDogReply.Parser.ParseFrom);
    /// <summary>
    /// The EnableWatchDogEx pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogExRequest> __Marshaller_services_EnableWatchDogExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableWatchDogExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogExReply> __Marshaller_services_EnableWatchDogExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableWatchDogExReply.Parser.ParseFrom);
    /// <summary>
    /// The DisableWatchDog pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableWatchDogRequest> __Marshaller_services_DisableWatchDogRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableWatchDogRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableWatchDogReply> __Marshaller_services_DisableWatchDogReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableWatchDogReply.Parser.ParseFrom);
    /// <summary>
    /// The Freeze trio starts here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeRequest> __Marshaller_services_EnableFreezeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableFreezeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeReply> __Marshaller_services_EnableFreezeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableFreezeReply.Parser.ParseFrom);
    /// <summary>
    /// The EnableFreezeEx pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeExRequest> __Marshaller_services_EnableFreezeExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableFreezeExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeExReply> __Marshaller_services_EnableFreezeExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableFreezeExReply.Parser.ParseFrom);
    /// <summary>
    /// The DisableFreeze pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableFreezeRequest> __Marshaller_services_DisableFreezeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableFreezeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableFreezeReply> __Marshaller_services_DisableFreezeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableFreezeReply.Parser.ParseFrom);
    /// <summary>
    /// The BooleanTrue trio starts here. True and False are separate kinds, each with its own three
    /// calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueRequest> __Marshaller_services_EnableBooleanTrueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanTrueRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueReply> __Marshaller_services_EnableBooleanTrueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanTrueReply.Parser.ParseFrom);
    /// <summary>
    /// The EnableBooleanTrueEx pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueExRequest> __Marshaller_services_EnableBooleanTrueExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanTrueExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueExReply> __Marshaller_services_EnableBooleanTrueExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanTrueExReply.Parser.ParseFrom);
    /// <summary>
    /// The DisableBooleanTrue pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanTrueRequest> __Marshaller_services_DisableBooleanTrueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableBooleanTrueRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanTrueReply> __Marshaller_services_DisableBooleanTrueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableBooleanTrueReply.Parser.ParseFrom);
    /// <summary>
    /// The BooleanFalse trio, the last limit kind in the section.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseRequest> __Marshaller_services_EnableBooleanFalseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanFalseRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseReply> __Marshaller_services_EnableBooleanFalseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanFalseReply.Parser.ParseFrom);
    /// <summary>
    /// The EnableBooleanFalseEx pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseExRequest> __Marshaller_services_EnableBooleanFalseExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanFalseExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseExReply> __Marshaller_services_EnableBooleanFalseExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.EnableBooleanFalseExReply.Parser.ParseFrom);
    /// <summary>
    /// DisableBooleanFalse is the final limit-control pair; alarm queries follow.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanFalseRequest> __Marshaller_services_DisableBooleanFalseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableBooleanFalseRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanFalseReply> __Marshaller_services_DisableBooleanFalseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DisableBooleanFalseReply.Parser.ParseFrom);
    /// <summary>
    /// The alarm query pairs begin here. Three list calls (alarmed, acknowledged, normalized) come
    /// first, then three matching Number calls, then per-tag status and by-state queries.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAlarmedTagsRequest> __Marshaller_services_GetAllAlarmedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAllAlarmedTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAlarmedTagsReply> __Marshaller_services_GetAllAlarmedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAllAlarmedTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetAllAcknowledgedTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest> __Marshaller_services_GetAllAcknowledgedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> __Marshaller_services_GetAllAcknowledgedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetAllNormalizedTags, the last of the three list calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllNormalizedTagsRequest> __Marshaller_services_GetAllNormalizedTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAllNormalizedTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllNormalizedTagsReply> __Marshaller_services_GetAllNormalizedTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAllNormalizedTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The first of the three Number pairs. Each Number call has reply classes separate from its
    /// list counterpart above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest> __Marshaller_services_GetAlarmedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmedTagsNumberRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmedTagsNumberReply> __Marshaller_services_GetAlarmedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmedTagsNumberReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetAcknowledgedTagsNumber.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest> __Marshaller_services_GetAcknowledgedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> __Marshaller_services_GetAcknowledgedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetNormalizedTagsNumber.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest> __Marshaller_services_GetNormalizedTagsNumberRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetNormalizedTagsNumberRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNormalizedTagsNumberReply> __Marshaller_services_GetNormalizedTagsNumberReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetNormalizedTagsNumberReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTagAlarmStatus, which takes its own request class rather than reusing a list
    /// request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmStatusRequest> __Marshaller_services_GetTagAlarmStatusRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagAlarmStatusRequest.Parser.ParseFrom);
    /// <summary>
    /// From this field on, the attribute is spelled GeneratedCodeAttribute. C# lets the Attribute
    /// suffix be dropped, so both spellings name the same
    /// System.CodeDom.Compiler.GeneratedCodeAttribute and behave the same.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmStatusReply> __Marshaller_services_GetTagAlarmStatusReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagAlarmStatusReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTagAlarmsByState.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmsByStateRequest> __Marshaller_services_GetTagAlarmsByStateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagAlarmsByStateRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmsByStateReply> __Marshaller_services_GetTagAlarmsByStateReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagAlarmsByStateReply.Parser.ParseFrom);
    /// <summary>
    /// Ack has the shortest message names in the service: AckRequest and AckReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AckRequest> __Marshaller_services_AckRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AckRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AckReply> __Marshaller_services_AckReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AckReply.Parser.ParseFrom);
    /// <summary>
    /// GetAlarmConfig and SetAlarmConfig use four separate classes. A change to the Set reply class
    /// affects only SetAlarmConfig.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigRequest> __Marshaller_services_GetAlarmConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmConfigRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigReply> __Marshaller_services_GetAlarmConfigReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmConfigReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for SetAlarmConfig.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmConfigRequest> __Marshaller_services_SetAlarmConfigRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetAlarmConfigRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmConfigReply> __Marshaller_services_SetAlarmConfigReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetAlarmConfigReply.Parser.ParseFrom);
    /// <summary>
    /// GetSaveHist and SetSaveHist follow the same Get/Set split as alarm config, each with its own
    /// request and reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSaveHistRequest> __Marshaller_services_GetSaveHistRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetSaveHistRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSaveHistReply> __Marshaller_services_GetSaveHistReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetSaveHistReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for SetSaveHist.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetSaveHistRequest> __Marshaller_services_SetSaveHistRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetSaveHistRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetSaveHistReply> __Marshaller_services_SetSaveHistReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetSaveHistReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetRowStructTypeFromTagName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest> __Marshaller_services_GetRowStructTypeFromTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply> __Marshaller_services_GetRowStructTypeFromTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for IsValidTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagRequest> __Marshaller_services_IsValidTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsValidTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagReply> __Marshaller_services_IsValidTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsValidTagReply.Parser.ParseFrom);
    /// <summary>
    /// The MTV pairs, columns fields and row configuration, are two separate calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest> __Marshaller_services_GetMTVColumnsFieldsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetMTVColumnsFieldsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVColumnsFieldsReply> __Marshaller_services_GetMTVColumnsFieldsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetMTVColumnsFieldsReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetMTVRowConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVRowConfigurationRequest> __Marshaller_services_GetMTVRowConfigurationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetMTVRowConfigurationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVRowConfigurationReply> __Marshaller_services_GetMTVRowConfigurationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetMTVRowConfigurationReply.Parser.ParseFrom);
    /// <summary>
    /// The manager pairs begin: IsManagerValid here and RemoveManager next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsManagerValidRequest> __Marshaller_services_IsManagerValidRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsManagerValidRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsManagerValidReply> __Marshaller_services_IsManagerValidReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsManagerValidReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for RemoveManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveManagerRequest> __Marshaller_services_RemoveManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveManagerReply> __Marshaller_services_RemoveManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveManagerReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CanConnect. It is separate from IsConnected, which has its own classes near the
    /// top.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CanConnectRequest> __Marshaller_services_CanConnectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CanConnectRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CanConnectReply> __Marshaller_services_CanConnectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CanConnectReply.Parser.ParseFrom);
    /// <summary>
    /// The property pairs begin. GetPropertyFromTag, GetPropertiesFromTags and GetPropertiesFromTag
    /// differ only in plural letters, yet each has its own classes and wire name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromTagRequest> __Marshaller_services_GetPropertyFromTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertyFromTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromTagReply> __Marshaller_services_GetPropertyFromTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertyFromTagReply.Parser.ParseFrom);
    /// <summary>
    /// The plural-tags variant. It differs from the pair two fields below by one trailing "s", and
    /// swapping them does not compile because each Marshaller&lt;T&gt; is typed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagsRequest> __Marshaller_services_GetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagsReply> __Marshaller_services_GetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertiesFromTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The single-tag, many-properties variant.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagRequest> __Marshaller_services_GetPropertiesFromTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertiesFromTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagReply> __Marshaller_services_GetPropertiesFromTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetPropertiesFromTagReply.Parser.ParseFrom);
    /// <summary>
    /// ChangeTagProperty and ChangeTagPropertyEx are separate calls with separate classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyRequest> __Marshaller_services_ChangeTagPropertyRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ChangeTagPropertyRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyReply> __Marshaller_services_ChangeTagPropertyReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ChangeTagPropertyReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for ChangeTagPropertyEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyExRequest> __Marshaller_services_ChangeTagPropertyExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ChangeTagPropertyExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyExReply> __Marshaller_services_ChangeTagPropertyExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ChangeTagPropertyExReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTagValues.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagValuesRequest> __Marshaller_services_GetTagValuesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagValuesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagValuesReply> __Marshaller_services_GetTagValuesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagValuesReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for SetValuesToTagProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest> __Marshaller_services_SetValuesToTagPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetValuesToTagPropertiesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetValuesToTagPropertiesReply> __Marshaller_services_SetValuesToTagPropertiesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetValuesToTagPropertiesReply.Parser.ParseFrom);
    /// <summary>
    /// The batched property read pairs begin. There are two Initialize variants here ("Properties"
    /// and "Property"), but only one Read pair and one Finalize pair, both named with "Properties".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest> __Marshaller_services_InitializeGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> __Marshaller_services_InitializeGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The Initialize variant named with the singular "Property". Its classes are distinct from the
    /// plural Initialize pair above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest> __Marshaller_services_InitializeGetPropertyFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> __Marshaller_services_InitializeGetPropertyFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The Read pair for the batched property read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest> __Marshaller_services_ReadGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> __Marshaller_services_ReadGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The Finalize pair for the batched property read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest> __Marshaller_services_FinalizeGetPropertiesFromTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> __Marshaller_services_FinalizeGetPropertiesFromTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetAlarmPropsIndex.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexRequest> __Marshaller_services_GetAlarmPropsIndexRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmPropsIndexRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexReply> __Marshaller_services_GetAlarmPropsIndexReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmPropsIndexReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTagNameFromScreenTagName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest> __Marshaller_services_GetTagNameFromScreenTagNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> __Marshaller_services_GetTagNameFromScreenTagNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply.Parser.ParseFrom);
    /// <summary>
    /// The download-all-tags trio (Initialize, Consume, Finalize) starts here. It uses "Consume"
    /// where the other trios use "Read".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest> __Marshaller_services_InitializeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeDownloadAllTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> __Marshaller_services_InitializeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeDownloadAllTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The ConsumeDownloadAllTags pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest> __Marshaller_services_ConsumeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> __Marshaller_services_ConsumeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeDownloadAllTags pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest> __Marshaller_services_FinalizeDownloadAllTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> __Marshaller_services_FinalizeDownloadAllTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for ChangeTagsNameToValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueRequest> __Marshaller_services_ChangeTagsNameToValueRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ChangeTagsNameToValueRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueReply> __Marshaller_services_ChangeTagsNameToValueReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ChangeTagsNameToValueReply.Parser.ParseFrom);
    /// <summary>
    /// Subscribe streams from the server, so its reply marshaller on the next field may run many
    /// times in a single call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeRequest> __Marshaller_services_SubscribeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SubscribeRequest.Parser.ParseFrom);
    /// <summary>
    /// Decodes each SubscribeReply as it arrives on the stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeReply> __Marshaller_services_SubscribeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SubscribeReply.Parser.ParseFrom);
    /// <summary>
    /// SubscribeWithType is also server-streaming, with its own request and reply classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeRequest> __Marshaller_services_SubscribeWithTypeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SubscribeWithTypeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeReply> __Marshaller_services_SubscribeWithTypeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SubscribeWithTypeReply.Parser.ParseFrom);
    /// <summary>
    /// Unsubscribe is a plain unary pair, separate from both subscribe streams.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeRequest> __Marshaller_services_UnsubscribeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UnsubscribeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeReply> __Marshaller_services_UnsubscribeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UnsubscribeReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for SetTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsRequest> __Marshaller_services_SetTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsReply> __Marshaller_services_SetTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.SetTagsReply.Parser.ParseFrom);
    /// <summary>
    /// The dynamic-vector pairs begin: length, clear, clear-finished check, add and remove.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthRequest> __Marshaller_services_DynamicLengthRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DynamicLengthRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthReply> __Marshaller_services_DynamicLengthReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DynamicLengthReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for ClearDynamicVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorRequest> __Marshaller_services_ClearDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ClearDynamicVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorReply> __Marshaller_services_ClearDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ClearDynamicVectorReply.Parser.ParseFrom);
    /// <summary>
    /// The IsClearDynamicVectorFinalized pair is a separate unary call. These fields offer no way
    /// to wait for a clear to finish other than calling it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest> __Marshaller_services_IsClearDynamicVectorFinalizedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply> __Marshaller_services_IsClearDynamicVectorFinalizedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for AddTagToDynamicVector. It is distinct from the plain AddTag pair next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorRequest> __Marshaller_services_AddTagToDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddTagToDynamicVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorReply> __Marshaller_services_AddTagToDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddTagToDynamicVectorReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for AddTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagRequest> __Marshaller_services_AddTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagReply> __Marshaller_services_AddTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddTagReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for RemoveTagFromDynamicVector. It is distinct from the plain RemoveTag pair next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest> __Marshaller_services_RemoveTagFromDynamicVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply> __Marshaller_services_RemoveTagFromDynamicVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for RemoveTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagRequest> __Marshaller_services_RemoveTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagReply> __Marshaller_services_RemoveTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagReply.Parser.ParseFrom);
    /// <summary>
    /// The filter trio (Initialize, Read, Finalize) starts here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterRequest> __Marshaller_services_InitializeFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeFilterRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterReply> __Marshaller_services_InitializeFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitializeFilterReply.Parser.ParseFrom);
    /// <summary>
    /// The ReadFilter pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterRequest> __Marshaller_services_ReadFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadFilterRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterReply> __Marshaller_services_ReadFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadFilterReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeFilter pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterRequest> __Marshaller_services_FinalizeFilterRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeFilterRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterReply> __Marshaller_services_FinalizeFilterReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeFilterReply.Parser.ParseFrom);
    /// <summary>
    /// The chart pairs begin: category tag names, values name, then an Init/Read/Finalize trio for
    /// the values name vector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest> __Marshaller_services_GetChartCategoryTagNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetChartCategoryTagNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesReply> __Marshaller_services_GetChartCategoryTagNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetChartCategoryTagNamesReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetChartValuesName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameRequest> __Marshaller_services_GetChartValuesNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetChartValuesNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameReply> __Marshaller_services_GetChartValuesNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetChartValuesNameReply.Parser.ParseFrom);
    /// <summary>
    /// Starts the chart vector trio. It is spelled "Init" rather than "Initialize".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest> __Marshaller_services_InitGetChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> __Marshaller_services_InitGetChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for ReadChartValuesNameVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest> __Marshaller_services_ReadChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadChartValuesNameVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorReply> __Marshaller_services_ReadChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadChartValuesNameVectorReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for FinalizeGetChartValuesNameVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest> __Marshaller_services_FinalizeGetChartValuesNameVectorRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> __Marshaller_services_FinalizeGetChartValuesNameVectorReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for StartStopTagSimulation. One request class serves both starting and stopping.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationRequest> __Marshaller_services_StartStopTagSimulationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.StartStopTagSimulationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationReply> __Marshaller_services_StartStopTagSimulationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.StartStopTagSimulationReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for RemoveTagCommunication.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationRequest> __Marshaller_services_RemoveTagCommunicationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagCommunicationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationReply> __Marshaller_services_RemoveTagCommunicationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagCommunicationReply.Parser.ParseFrom);
    /// <summary>
    /// RetrieveAllManagersNames is a single unary call, separate from the InitGetManagers trio
    /// further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest> __Marshaller_services_RetrieveAllManagersNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveAllManagersNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesReply> __Marshaller_services_RetrieveAllManagersNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RetrieveAllManagersNamesReply.Parser.ParseFrom);
    /// <summary>
    /// The tag-name enumeration trios begin: all tags, tags by manager, names and types by manager,
    /// then dynamic tags. Each trio has its own classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest> __Marshaller_services_InitRetrieveAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> __Marshaller_services_InitRetrieveAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply.Parser.ParseFrom);
    /// <summary>
    /// The ReadAllTagsName pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameRequest> __Marshaller_services_ReadAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAllTagsNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameReply> __Marshaller_services_ReadAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAllTagsNameReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeRetrieveAllTagsName pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest> __Marshaller_services_FinalizeRetrieveAllTagsNameRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> __Marshaller_services_FinalizeRetrieveAllTagsNameReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply.Parser.ParseFrom);
    /// <summary>
    /// The by-manager trio starts here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest> __Marshaller_services_InitRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> __Marshaller_services_InitRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// The ReadTagsNameByManager pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerRequest> __Marshaller_services_ReadTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadTagsNameByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerReply> __Marshaller_services_ReadTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadTagsNameByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeRetrieveTagsNameByManager pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest> __Marshaller_services_FinalizeRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Marshaller_services_FinalizeRetrieveTagsNameByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// The name-and-type by-manager trio starts here. Its classes are separate from the name-only
    /// trio above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest> __Marshaller_services_InitRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> __Marshaller_services_InitRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// The ReadTagsNameTypeByManager pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest> __Marshaller_services_ReadTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> __Marshaller_services_ReadTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeRetrieveTagsNameTypeByManager pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest> __Marshaller_services_FinalizeRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> __Marshaller_services_FinalizeRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply.Parser.ParseFrom);
    /// <summary>
    /// The dynamic tags names trio starts here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest> __Marshaller_services_InitRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> __Marshaller_services_InitRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply.Parser.ParseFrom);
    /// <summary>
    /// The ReadDynamicTagsNames pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest> __Marshaller_services_ReadDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadDynamicTagsNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> __Marshaller_services_ReadDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadDynamicTagsNamesReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeRetrieveDynamicTagsNames pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest> __Marshaller_services_FinalizeRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> __Marshaller_services_FinalizeRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply.Parser.ParseFrom);
    /// <summary>
    /// The managers trio starts here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersRequest> __Marshaller_services_InitGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitGetManagersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersReply> __Marshaller_services_InitGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitGetManagersReply.Parser.ParseFrom);
    /// <summary>
    /// The ReadAllManagers pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersRequest> __Marshaller_services_ReadAllManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAllManagersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersReply> __Marshaller_services_ReadAllManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAllManagersReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeGetManagers pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersRequest> __Marshaller_services_FinalizeGetManagersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetManagersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersReply> __Marshaller_services_FinalizeGetManagersReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetManagersReply.Parser.ParseFrom);
    /// <summary>
    /// The UDTs trio starts here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsRequest> __Marshaller_services_InitGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitGetUDTsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsReply> __Marshaller_services_InitGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.InitGetUDTsReply.Parser.ParseFrom);
    /// <summary>
    /// The ReadAllUDTs pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsRequest> __Marshaller_services_ReadAllUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAllUDTsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsReply> __Marshaller_services_ReadAllUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.ReadAllUDTsReply.Parser.ParseFrom);
    /// <summary>
    /// The FinalizeGetUDTs pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsRequest> __Marshaller_services_FinalizeGetUDTsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetUDTsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsReply> __Marshaller_services_FinalizeGetUDTsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.FinalizeGetUDTsReply.Parser.ParseFrom);
    /// <summary>
    /// The creation pairs begin: tag document, tag, array, dynamic tag, data type document and data
    /// type tag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentRequest> __Marshaller_services_CreateTagDocumentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagDocumentRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentReply> __Marshaller_services_CreateTagDocumentReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagDocumentReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CreateTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagRequest> __Marshaller_services_CreateTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagReply> __Marshaller_services_CreateTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CreateArray.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayRequest> __Marshaller_services_CreateArrayRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateArrayRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayReply> __Marshaller_services_CreateArrayReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateArrayReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CreateDynamicTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagRequest> __Marshaller_services_CreateDynamicTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateDynamicTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagReply> __Marshaller_services_CreateDynamicTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateDynamicTagReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CreateDataTypeDoc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeDocRequest> __Marshaller_services_CreateDataTypeDocRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateDataTypeDocRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeDocReply> __Marshaller_services_CreateDataTypeDocReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateDataTypeDocReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CreateDataTypeTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeTagRequest> __Marshaller_services_CreateDataTypeTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateDataTypeTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDataTypeTagReply> __Marshaller_services_CreateDataTypeTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateDataTypeTagReply.Parser.ParseFrom);
    /// <summary>
    /// DeleteTag has its own classes. It is separate from RemoveTag and RemoveTagFromDynamicVector
    /// above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagRequest> __Marshaller_services_DeleteTagRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DeleteTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagReply> __Marshaller_services_DeleteTagReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DeleteTagReply.Parser.ParseFrom);
    /// <summary>
    /// The info query pairs begin: communication, history, alarm history, alarm, triggers and
    /// simulation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoRequest> __Marshaller_services_GetCommunicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetCommunicationInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoReply> __Marshaller_services_GetCommunicationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetCommunicationInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetHistoryInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoRequest> __Marshaller_services_GetHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetHistoryInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoReply> __Marshaller_services_GetHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetHistoryInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetAlarmHistoryInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest> __Marshaller_services_GetAlarmHistoryInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmHistoryInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Marshaller_services_GetAlarmHistoryInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmHistoryInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetAlarmInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoRequest> __Marshaller_services_GetAlarmInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoReply> __Marshaller_services_GetAlarmInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetAlarmInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTriggersInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoRequest> __Marshaller_services_GetTriggersInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTriggersInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoReply> __Marshaller_services_GetTriggersInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTriggersInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetSimulationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoRequest> __Marshaller_services_GetSimulationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetSimulationInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoReply> __Marshaller_services_GetSimulationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetSimulationInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetListOfTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsRequest> __Marshaller_services_GetListOfTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetListOfTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsReply> __Marshaller_services_GetListOfTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetListOfTagsReply.Parser.ParseFrom);
    /// <summary>
    /// RegisterClientCallback and UnregisterClientCallback are two unary calls with their own
    /// classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackRequest> __Marshaller_services_RegisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RegisterClientCallbackRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackReply> __Marshaller_services_RegisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RegisterClientCallbackReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for UnregisterClientCallback.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackRequest> __Marshaller_services_UnregisterClientCallbackRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UnregisterClientCallbackRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackReply> __Marshaller_services_UnregisterClientCallbackReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.UnregisterClientCallbackReply.Parser.ParseFrom);
    /// <summary>
    /// The group lookup pairs: one by group and one by group id.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupRequest> __Marshaller_services_GetTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagsFromGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupReply> __Marshaller_services_GetTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagsFromGroupReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for GetTagsFromGroupId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdRequest> __Marshaller_services_GetTagsFromGroupIdRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagsFromGroupIdRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Marshaller_services_GetTagsFromGroupIdReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetTagsFromGroupIdReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CopyDataTypes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesRequest> __Marshaller_services_CopyDataTypesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CopyDataTypesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesReply> __Marshaller_services_CopyDataTypesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CopyDataTypesReply.Parser.ParseFrom);
    /// <summary>
    /// The group editing pairs begin: create, delete, add tags and remove tags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupRequest> __Marshaller_services_CreateTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagsGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupReply> __Marshaller_services_CreateTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateTagsGroupReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for DeleteTagsGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupRequest> __Marshaller_services_DeleteTagsGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DeleteTagsGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupReply> __Marshaller_services_DeleteTagsGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DeleteTagsGroupReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for AddTagsToGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupRequest> __Marshaller_services_AddTagsToGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddTagsToGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupReply> __Marshaller_services_AddTagsToGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.AddTagsToGroupReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for RemoveTagsFromGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupRequest> __Marshaller_services_RemoveTagsFromGroupRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagsFromGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Marshaller_services_RemoveTagsFromGroupReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.RemoveTagsFromGroupReply.Parser.ParseFrom);
    /// <summary>
    /// The notification pairs begin: GetNotificationInfo (singular) and GetNotificationsInfo
    /// (plural) are separate calls, followed by create and delete.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoRequest> __Marshaller_services_GetNotificationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetNotificationInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoReply> __Marshaller_services_GetNotificationInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetNotificationInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The plural GetNotificationsInfo pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoRequest> __Marshaller_services_GetNotificationsInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetNotificationsInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoReply> __Marshaller_services_GetNotificationsInfoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetNotificationsInfoReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for CreateNotification.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationRequest> __Marshaller_services_CreateNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateNotificationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationReply> __Marshaller_services_CreateNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.CreateNotificationReply.Parser.ParseFrom);
    /// <summary>
    /// The pair for DeleteNotification.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationRequest> __Marshaller_services_DeleteNotificationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DeleteNotificationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationReply> __Marshaller_services_DeleteNotificationReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.DeleteNotificationReply.Parser.ParseFrom);
    /// <summary>
    /// The last request marshaller, for GetViewerTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsRequest> __Marshaller_services_GetViewerTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetViewerTagsRequest.Parser.ParseFrom);
    /// <summary>
    /// The last marshaller. It must stay above the first descriptor, because descriptors read
    /// marshaller fields during the same top-to-bottom static initialization; a marshaller declared
    /// below a descriptor would reach it as null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsReply> __Marshaller_services_GetViewerTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, global::GrpcProto.Protos.GetViewerTagsReply.Parser.ParseFrom);
    /// <summary>
    /// A client-streaming descriptor: the caller writes any number of CheckTagsChangedStreamRequest
    /// messages and receives exactly one CheckTagsChangedStreamReply for the whole stream. Its path
    /// is /services.Tags/CheckTagsChangedStream. It is one of only two client-streaming calls among
    /// the 153.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply> __Method_CheckTagsChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "CheckTagsChangedStream",
        __Marshaller_services_CheckTagsChangedStreamRequest,
        __Marshaller_services_CheckTagsChangedStreamReply);

    /// <summary>
    /// The second client-streaming descriptor, with path
    /// /services.Tags/CheckCommunicationChangedStream. It pairs the two
    /// CheckCommunicationChangedStream marshallers in request-then-reply order, which the Method
    /// constructor's parameter order requires.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> __Method_CheckCommunicationChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply>(
        grpc::MethodType.ClientStreaming,
        __ServiceName,
        "CheckCommunicationChangedStream",
        __Marshaller_services_CheckCommunicationChangedStreamRequest,
        __Marshaller_services_CheckCommunicationChangedStreamReply);

    /// <summary>
    /// A unary call with path /services.Tags/IsConnected. The name string is case-sensitive and
    /// must match the server's method name exactly; a mismatch fails the call with status
    /// Unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply> __Method_IsConnected = new grpc::Method<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsConnected",
        __Marshaller_services_IsConnectedRequest,
        __Marshaller_services_IsConnectedReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetRedundantStatus. One request and one reply per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply> __Method_GetRedundantStatus = new grpc::Method<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundantStatus",
        __Marshaller_services_GetRedundantStatusRequest,
        __Marshaller_services_GetRedundantStatusReply);

    /// <summary>
    /// Unary, with path /services.Tags/ViewPing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply> __Method_ViewPing = new grpc::Method<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ViewPing",
        __Marshaller_services_ViewPingRequest,
        __Marshaller_services_ViewPingReply);

    /// <summary>
    /// Unary, with path /services.Tags/CheckNumberOfViewers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply> __Method_CheckNumberOfViewers = new grpc::Method<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckNumberOfViewers",
        __Marshaller_services_CheckNumberOfViewersRequest,
        __Marshaller_services_CheckNumberOfViewersReply);

    /// <summary>
    /// Unary, with path /services.Tags/RemoveViewer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply> __Method_RemoveViewer = new grpc::Method<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveViewer",
        __Marshaller_services_RemoveViewerRequest,
        __Marshaller_services_RemoveViewerReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetFullTagName. It is the first of the single-tag lookup
    /// descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply> __Method_GetFullTagName = new grpc::Method<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFullTagName",
        __Marshaller_services_GetFullTagNameRequest,
        __Marshaller_services_GetFullTagNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetPropertyFromName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply> __Method_GetPropertyFromName = new grpc::Method<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertyFromName",
        __Marshaller_services_GetPropertyFromNameRequest,
        __Marshaller_services_GetPropertyFromNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagType.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply> __Method_GetTagType = new grpc::Method<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagType",
        __Marshaller_services_GetTagTypeRequest,
        __Marshaller_services_GetTagTypeReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagSize.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply> __Method_GetTagSize = new grpc::Method<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagSize",
        __Marshaller_services_GetTagSizeRequest,
        __Marshaller_services_GetTagSizeReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetSizePropertyName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply> __Method_GetSizePropertyName = new grpc::Method<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSizePropertyName",
        __Marshaller_services_GetSizePropertyNameRequest,
        __Marshaller_services_GetSizePropertyNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetDynamicSizeProperty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply> __Method_GetDynamicSizeProperty = new grpc::Method<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDynamicSizeProperty",
        __Marshaller_services_GetDynamicSizePropertyRequest,
        __Marshaller_services_GetDynamicSizePropertyReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagMembers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply> __Method_GetTagMembers = new grpc::Method<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagMembers",
        __Marshaller_services_GetTagMembersRequest,
        __Marshaller_services_GetTagMembersReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetManagerNameFromTagName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply> __Method_GetManagerNameFromTagName = new grpc::Method<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetManagerNameFromTagName",
        __Marshaller_services_GetManagerNameFromTagNameRequest,
        __Marshaller_services_GetManagerNameFromTagNameReply);

    /// <summary>
    /// A server-streaming descriptor: one LoadAllTagsDataWatcherRequest goes out, then the server
    /// sends zero or more LoadAllTagsDataWatcherReply messages until it ends the call. A caller
    /// reads until the stream reports no further message. Its path is
    /// /services.Tags/LoadAllTagsDataWatcher.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Method_LoadAllTagsDataWatcher = new grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "LoadAllTagsDataWatcher",
        __Marshaller_services_LoadAllTagsDataWatcherRequest,
        __Marshaller_services_LoadAllTagsDataWatcherReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitializeRetrieveFeederItems. It is the first of three
    /// separate feeder-items descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply> __Method_InitializeRetrieveFeederItems = new grpc::Method<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeRetrieveFeederItems",
        __Marshaller_services_InitializeRetrieveFeederItemsRequest,
        __Marshaller_services_InitializeRetrieveFeederItemsReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadFeededItems. The wire name keeps the spelling "Feeded",
    /// and the server must use the same spelling.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply> __Method_ReadFeededItems = new grpc::Method<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadFeededItems",
        __Marshaller_services_ReadFeededItemsRequest,
        __Marshaller_services_ReadFeededItemsReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeRetrieveFeederItems.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply> __Method_FinalizeRetrieveFeederItems = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveFeederItems",
        __Marshaller_services_FinalizeRetrieveFeederItemsRequest,
        __Marshaller_services_FinalizeRetrieveFeederItemsReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableLoLo. It is the first of the alarm-limit descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply> __Method_EnableLoLo = new grpc::Method<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoLo",
        __Marshaller_services_EnableLoLoRequest,
        __Marshaller_services_EnableLoLoReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableLoLoEx. It is a different path from EnableLoLo, so a
    /// server must host both names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply> __Method_EnableLoLoEx = new grpc::Method<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoLoEx",
        __Marshaller_services_EnableLoLoExRequest,
        __Marshaller_services_EnableLoLoExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableLoLo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply> __Method_DisableLoLo = new grpc::Method<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableLoLo",
        __Marshaller_services_DisableLoLoRequest,
        __Marshaller_services_DisableLoLoReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableLo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply> __Method_EnableLo = new grpc::Method<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLo",
        __Marshaller_services_EnableLoRequest,
        __Marshaller_services_EnableLoReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableLoEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply> __Method_EnableLoEx = new grpc::Method<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoEx",
        __Marshaller_services_EnableLoExRequest,
        __Marshaller_services_EnableLoExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableLo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply> __Method_DisableLo = new grpc::Method<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableLo",
        __Marshaller_services_DisableLoRequest,
        __Marshaller_services_DisableLoReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableHiHi.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply> __Method_EnableHiHi = new grpc::Method<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiHi",
        __Marshaller_services_EnableHiHiRequest,
        __Marshaller_services_EnableHiHiReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableHiHiEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply> __Method_EnableHiHiEx = new grpc::Method<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiHiEx",
        __Marshaller_services_EnableHiHiExRequest,
        __Marshaller_services_EnableHiHiExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableHiHi.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply> __Method_DisableHiHi = new grpc::Method<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableHiHi",
        __Marshaller_services_DisableHiHiRequest,
        __Marshaller_services_DisableHiHiReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableEnumeration. Enumeration has no EnableEnumerationEx
    /// descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableEnumerationRequest, global::GrpcProto.Protos.EnableEnumerationReply> __Method_EnableEnumeration = new grpc::Method<global::GrpcProto.Protos.EnableEnumerationRequest, global::GrpcProto.Protos.EnableEnumerationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableEnumeration",
        __Marshaller_services_EnableEnumerationRequest,
        __Marshaller_services_EnableEnumerationReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableEnumeration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableEnumerationRequest, global::GrpcProto.Protos.DisableEnumerationReply> __Method_DisableEnumeration = new grpc::Method<global::GrpcProto.Protos.DisableEnumerationRequest, global::GrpcProto.Protos.DisableEnumerationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableEnumeration",
        __Marshaller_services_DisableEnumerationRequest,
        __Marshaller_services_DisableEnumerationReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableHi.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply> __Method_EnableHi = new grpc::Method<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHi",
        __Marshaller_services_EnableHiRequest,
        __Marshaller_services_EnableHiReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableHiEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply> __Method_EnableHiEx = new grpc::Method<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiEx",
        __Marshaller_services_EnableHiExRequest,
        __Marshaller_services_EnableHiExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableHi.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply> __Method_DisableHi = new grpc::Method<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableHi",
        __Marshaller_services_DisableHiRequest,
        __Marshaller_services_DisableHiReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableDeviation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply> __Method_EnableDeviation = new grpc::Method<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableDeviation",
        __Marshaller_services_EnableDeviationRequest,
        __Marshaller_services_EnableDeviationReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableDeviationEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply> __Method_EnableDeviationEx = new grpc::Method<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableDeviationEx",
        __Marshaller_services_EnableDeviationExRequest,
        __Marshaller_services_EnableDeviationExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableDeviation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply> __Method_DisableDeviation = new grpc::Method<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableDeviation",
        __Marshaller_services_DisableDeviationRequest,
        __Marshaller_services_DisableDeviationReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableWatchDog.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply> __Method_EnableWatchDog = new grpc::Method<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableWatchDog",
        __Marshaller_services_EnableWatchDogRequest,
        __Marshaller_services_EnableWatchDogReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableWatchDogEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply> __Method_EnableWatchDogEx = new grpc::Method<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableWatchDogEx",
        __Marshaller_services_EnableWatchDogExRequest,
        __Marshaller_services_EnableWatchDogExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableWatchDog.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply> __Method_DisableWatchDog = new grpc::Method<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableWatchDog",
        __Marshaller_services_DisableWatchDogRequest,
        __Marshaller_services_DisableWatchDogReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableFreeze.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply> __Method_EnableFreeze = new grpc::Method<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableFreeze",
        __Marshaller_services_EnableFreezeRequest,
        __Marshaller_services_EnableFreezeReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableFreezeEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply> __Method_EnableFreezeEx = new grpc::Method<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableFreezeEx",
        __Marshaller_services_EnableFreezeExRequest,
        __Marshaller_services_EnableFreezeExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableFreeze.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply> __Method_DisableFreeze = new grpc::Method<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableFreeze",
        __Marshaller_services_DisableFreezeRequest,
        __Marshaller_services_DisableFreezeReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableBooleanTrue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply> __Method_EnableBooleanTrue = new grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanTrue",
        __Marshaller_services_EnableBooleanTrueRequest,
        __Marshaller_services_EnableBooleanTrueReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableBooleanTrueEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply> __Method_EnableBooleanTrueEx = new grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanTrueEx",
        __Marshaller_services_EnableBooleanTrueExRequest,
        __Marshaller_services_EnableBooleanTrueExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableBooleanTrue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply> __Method_DisableBooleanTrue = new grpc::Method<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableBooleanTrue",
        __Marshaller_services_DisableBooleanTrueRequest,
        __Marshaller_services_DisableBooleanTrueReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableBooleanFalse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply> __Method_EnableBooleanFalse = new grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanFalse",
        __Marshaller_services_EnableBooleanFalseRequest,
        __Marshaller_services_EnableBooleanFalseReply);

    /// <summary>
    /// Unary, with path /services.Tags/EnableBooleanFalseEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply> __Method_EnableBooleanFalseEx = new grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanFalseEx",
        __Marshaller_services_EnableBooleanFalseExRequest,
        __Marshaller_services_EnableBooleanFalseExReply);

    /// <summary>
    /// Unary, with path /services.Tags/DisableBooleanFalse. It is the last of the 29 alarm-limit
    /// descriptors: nine kinds with three calls each, plus two for Enumeration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply> __Method_DisableBooleanFalse = new grpc::Method<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableBooleanFalse",
        __Marshaller_services_DisableBooleanFalseRequest,
        __Marshaller_services_DisableBooleanFalseReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAllAlarmedTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply> __Method_GetAllAlarmedTags = new grpc::Method<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllAlarmedTags",
        __Marshaller_services_GetAllAlarmedTagsRequest,
        __Marshaller_services_GetAllAlarmedTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAllAcknowledgedTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> __Method_GetAllAcknowledgedTags = new grpc::Method<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllAcknowledgedTags",
        __Marshaller_services_GetAllAcknowledgedTagsRequest,
        __Marshaller_services_GetAllAcknowledgedTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAllNormalizedTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply> __Method_GetAllNormalizedTags = new grpc::Method<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllNormalizedTags",
        __Marshaller_services_GetAllNormalizedTagsRequest,
        __Marshaller_services_GetAllNormalizedTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAlarmedTagsNumber. It is a separate call from
    /// GetAllAlarmedTags, so a count and a list fetched one after the other are two independent
    /// round trips.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply> __Method_GetAlarmedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmedTagsNumber",
        __Marshaller_services_GetAlarmedTagsNumberRequest,
        __Marshaller_services_GetAlarmedTagsNumberReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAcknowledgedTagsNumber.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> __Method_GetAcknowledgedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAcknowledgedTagsNumber",
        __Marshaller_services_GetAcknowledgedTagsNumberRequest,
        __Marshaller_services_GetAcknowledgedTagsNumberReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetNormalizedTagsNumber.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply> __Method_GetNormalizedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNormalizedTagsNumber",
        __Marshaller_services_GetNormalizedTagsNumberRequest,
        __Marshaller_services_GetNormalizedTagsNumberReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagAlarmStatus.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply> __Method_GetTagAlarmStatus = new grpc::Method<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagAlarmStatus",
        __Marshaller_services_GetTagAlarmStatusRequest,
        __Marshaller_services_GetTagAlarmStatusReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagAlarmsByState.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply> __Method_GetTagAlarmsByState = new grpc::Method<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagAlarmsByState",
        __Marshaller_services_GetTagAlarmsByStateRequest,
        __Marshaller_services_GetTagAlarmsByStateReply);

    /// <summary>
    /// Unary, with path /services.Tags/Ack.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply> __Method_Ack = new grpc::Method<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Ack",
        __Marshaller_services_AckRequest,
        __Marshaller_services_AckReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAlarmConfig.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply> __Method_GetAlarmConfig = new grpc::Method<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmConfig",
        __Marshaller_services_GetAlarmConfigRequest,
        __Marshaller_services_GetAlarmConfigReply);

    /// <summary>
    /// Unary, with path /services.Tags/SetAlarmConfig.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply> __Method_SetAlarmConfig = new grpc::Method<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAlarmConfig",
        __Marshaller_services_SetAlarmConfigRequest,
        __Marshaller_services_SetAlarmConfigReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetSaveHist.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply> __Method_GetSaveHist = new grpc::Method<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSaveHist",
        __Marshaller_services_GetSaveHistRequest,
        __Marshaller_services_GetSaveHistReply);

    /// <summary>
    /// Unary, with path /services.Tags/SetSaveHist.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply> __Method_SetSaveHist = new grpc::Method<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSaveHist",
        __Marshaller_services_SetSaveHistRequest,
        __Marshaller_services_SetSaveHistReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetRowStructTypeFromTagName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply> __Method_GetRowStructTypeFromTagName = new grpc::Method<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRowStructTypeFromTagName",
        __Marshaller_services_GetRowStructTypeFromTagNameRequest,
        __Marshaller_services_GetRowStructTypeFromTagNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/IsValidTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply> __Method_IsValidTag = new grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsValidTag",
        __Marshaller_services_IsValidTagRequest,
        __Marshaller_services_IsValidTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetMTVColumnsFields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply> __Method_GetMTVColumnsFields = new grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVColumnsFields",
        __Marshaller_services_GetMTVColumnsFieldsRequest,
        __Marshaller_services_GetMTVColumnsFieldsReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetMTVRowConfiguration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply> __Method_GetMTVRowConfiguration = new grpc::Method<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVRowConfiguration",
        __Marshaller_services_GetMTVRowConfigurationRequest,
        __Marshaller_services_GetMTVRowConfigurationReply);

    /// <summary>
    /// Unary, with path /services.Tags/IsManagerValid.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply> __Method_IsManagerValid = new grpc::Method<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsManagerValid",
        __Marshaller_services_IsManagerValidRequest,
        __Marshaller_services_IsManagerValidReply);

    /// <summary>
    /// Unary, with path /services.Tags/RemoveManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply> __Method_RemoveManager = new grpc::Method<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveManager",
        __Marshaller_services_RemoveManagerRequest,
        __Marshaller_services_RemoveManagerReply);

    /// <summary>
    /// Unary, with path /services.Tags/CanConnect.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply> __Method_CanConnect = new grpc::Method<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CanConnect",
        __Marshaller_services_CanConnectRequest,
        __Marshaller_services_CanConnectReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetPropertyFromTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply> __Method_GetPropertyFromTag = new grpc::Method<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertyFromTag",
        __Marshaller_services_GetPropertyFromTagRequest,
        __Marshaller_services_GetPropertyFromTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetPropertiesFromTags. Its path differs from the next
    /// descriptor's by one trailing "s", and both must exist on the server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply> __Method_GetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertiesFromTags",
        __Marshaller_services_GetPropertiesFromTagsRequest,
        __Marshaller_services_GetPropertiesFromTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetPropertiesFromTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply> __Method_GetPropertiesFromTag = new grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertiesFromTag",
        __Marshaller_services_GetPropertiesFromTagRequest,
        __Marshaller_services_GetPropertiesFromTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/ChangeTagProperty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply> __Method_ChangeTagProperty = new grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagProperty",
        __Marshaller_services_ChangeTagPropertyRequest,
        __Marshaller_services_ChangeTagPropertyReply);

    /// <summary>
    /// Unary, with path /services.Tags/ChangeTagPropertyEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply> __Method_ChangeTagPropertyEx = new grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagPropertyEx",
        __Marshaller_services_ChangeTagPropertyExRequest,
        __Marshaller_services_ChangeTagPropertyExReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagValues.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply> __Method_GetTagValues = new grpc::Method<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagValues",
        __Marshaller_services_GetTagValuesRequest,
        __Marshaller_services_GetTagValuesReply);

    /// <summary>
    /// Unary, with path /services.Tags/SetValuesToTagProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply> __Method_SetValuesToTagProperties = new grpc::Method<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetValuesToTagProperties",
        __Marshaller_services_SetValuesToTagPropertiesRequest,
        __Marshaller_services_SetValuesToTagPropertiesReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitializeGetPropertiesFromTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> __Method_InitializeGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetPropertiesFromTags",
        __Marshaller_services_InitializeGetPropertiesFromTagsRequest,
        __Marshaller_services_InitializeGetPropertiesFromTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitializeGetPropertyFromTags. No Read or Finalize
    /// descriptor uses the singular "Property"; the Read and Finalize descriptors that follow use
    /// "Properties".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> __Method_InitializeGetPropertyFromTags = new grpc::Method<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetPropertyFromTags",
        __Marshaller_services_InitializeGetPropertyFromTagsRequest,
        __Marshaller_services_InitializeGetPropertyFromTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadGetPropertiesFromTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> __Method_ReadGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetPropertiesFromTags",
        __Marshaller_services_ReadGetPropertiesFromTagsRequest,
        __Marshaller_services_ReadGetPropertiesFromTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeGetPropertiesFromTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> __Method_FinalizeGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetPropertiesFromTags",
        __Marshaller_services_FinalizeGetPropertiesFromTagsRequest,
        __Marshaller_services_FinalizeGetPropertiesFromTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAlarmPropsIndex.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply> __Method_GetAlarmPropsIndex = new grpc::Method<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmPropsIndex",
        __Marshaller_services_GetAlarmPropsIndexRequest,
        __Marshaller_services_GetAlarmPropsIndexReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagNameFromScreenTagName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> __Method_GetTagNameFromScreenTagName = new grpc::Method<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagNameFromScreenTagName",
        __Marshaller_services_GetTagNameFromScreenTagNameRequest,
        __Marshaller_services_GetTagNameFromScreenTagNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitializeDownloadAllTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply> __Method_InitializeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadAllTags",
        __Marshaller_services_InitializeDownloadAllTagsRequest,
        __Marshaller_services_InitializeDownloadAllTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/ConsumeDownloadAllTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> __Method_ConsumeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ConsumeDownloadAllTags",
        __Marshaller_services_ConsumeDownloadAllTagsRequest,
        __Marshaller_services_ConsumeDownloadAllTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeDownloadAllTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> __Method_FinalizeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadAllTags",
        __Marshaller_services_FinalizeDownloadAllTagsRequest,
        __Marshaller_services_FinalizeDownloadAllTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/ChangeTagsNameToValue.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply> __Method_ChangeTagsNameToValue = new grpc::Method<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagsNameToValue",
        __Marshaller_services_ChangeTagsNameToValueRequest,
        __Marshaller_services_ChangeTagsNameToValueReply);

    /// <summary>
    /// Server-streaming, with path /services.Tags/Subscribe: one SubscribeRequest, then any number
    /// of SubscribeReply messages until the server ends the call or the caller cancels it.
    /// Unsubscribe below is a separate unary call, and these descriptors do not tie it to any open
    /// stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply> __Method_Subscribe = new grpc::Method<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "Subscribe",
        __Marshaller_services_SubscribeRequest,
        __Marshaller_services_SubscribeReply);

    /// <summary>
    /// Server-streaming, with path /services.Tags/SubscribeWithType. It has the same stream shape
    /// as Subscribe but its own message classes. It is the last of the five streaming descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply> __Method_SubscribeWithType = new grpc::Method<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "SubscribeWithType",
        __Marshaller_services_SubscribeWithTypeRequest,
        __Marshaller_services_SubscribeWithTypeReply);

    /// <summary>
    /// Unary, with path /services.Tags/Unsubscribe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply> __Method_Unsubscribe = new grpc::Method<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Unsubscribe",
        __Marshaller_services_UnsubscribeRequest,
        __Marshaller_services_UnsubscribeReply);

    /// <summary>
    /// Unary, with path /services.Tags/SetTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply> __Method_SetTags = new grpc::Method<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTags",
        __Marshaller_services_SetTagsRequest,
        __Marshaller_services_SetTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/DynamicLength.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply> __Method_DynamicLength = new grpc::Method<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DynamicLength",
        __Marshaller_services_DynamicLengthRequest,
        __Marshaller_services_DynamicLengthReply);

    /// <summary>
    /// Unary, with path /services.Tags/ClearDynamicVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply> __Method_ClearDynamicVector = new grpc::Method<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicVector",
        __Marshaller_services_ClearDynamicVectorRequest,
        __Marshaller_services_ClearDynamicVectorReply);

    /// <summary>
    /// Unary, with path /services.Tags/IsClearDynamicVectorFinalized. A caller that needs to know
    /// when a clear has finished must call this itself; nothing here pushes that state.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply> __Method_IsClearDynamicVectorFinalized = new grpc::Method<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsClearDynamicVectorFinalized",
        __Marshaller_services_IsClearDynamicVectorFinalizedRequest,
        __Marshaller_services_IsClearDynamicVectorFinalizedReply);

    /// <summary>
    /// Unary, with path /services.Tags/AddTagToDynamicVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply> __Method_AddTagToDynamicVector = new grpc::Method<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTagToDynamicVector",
        __Marshaller_services_AddTagToDynamicVectorRequest,
        __Marshaller_services_AddTagToDynamicVectorReply);

    /// <summary>
    /// Unary, with path /services.Tags/AddTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply> __Method_AddTag = new grpc::Method<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTag",
        __Marshaller_services_AddTagRequest,
        __Marshaller_services_AddTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/RemoveTagFromDynamicVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply> __Method_RemoveTagFromDynamicVector = new grpc::Method<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagFromDynamicVector",
        __Marshaller_services_RemoveTagFromDynamicVectorRequest,
        __Marshaller_services_RemoveTagFromDynamicVectorReply);

    /// <summary>
    /// Unary, with path /services.Tags/RemoveTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply> __Method_RemoveTag = new grpc::Method<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTag",
        __Marshaller_services_RemoveTagRequest,
        __Marshaller_services_RemoveTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitializeFilter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply> __Method_InitializeFilter = new grpc::Method<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeFilter",
        __Marshaller_services_InitializeFilterRequest,
        __Marshaller_services_InitializeFilterReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadFilter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply> __Method_ReadFilter = new grpc::Method<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadFilter",
        __Marshaller_services_ReadFilterRequest,
        __Marshaller_services_ReadFilterReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeFilter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply> __Method_FinalizeFilter = new grpc::Method<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeFilter",
        __Marshaller_services_FinalizeFilterRequest,
        __Marshaller_services_FinalizeFilterReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetChartCategoryTagNames.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply> __Method_GetChartCategoryTagNames = new grpc::Method<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChartCategoryTagNames",
        __Marshaller_services_GetChartCategoryTagNamesRequest,
        __Marshaller_services_GetChartCategoryTagNamesReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetChartValuesName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply> __Method_GetChartValuesName = new grpc::Method<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChartValuesName",
        __Marshaller_services_GetChartValuesNameRequest,
        __Marshaller_services_GetChartValuesNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitGetChartValuesNameVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> __Method_InitGetChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetChartValuesNameVector",
        __Marshaller_services_InitGetChartValuesNameVectorRequest,
        __Marshaller_services_InitGetChartValuesNameVectorReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadChartValuesNameVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply> __Method_ReadChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadChartValuesNameVector",
        __Marshaller_services_ReadChartValuesNameVectorRequest,
        __Marshaller_services_ReadChartValuesNameVectorReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeGetChartValuesNameVector.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> __Method_FinalizeGetChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetChartValuesNameVector",
        __Marshaller_services_FinalizeGetChartValuesNameVectorRequest,
        __Marshaller_services_FinalizeGetChartValuesNameVectorReply);

    /// <summary>
    /// Unary, with path /services.Tags/StartStopTagSimulation. Both starting and stopping go
    /// through this single path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply> __Method_StartStopTagSimulation = new grpc::Method<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartStopTagSimulation",
        __Marshaller_services_StartStopTagSimulationRequest,
        __Marshaller_services_StartStopTagSimulationReply);

    /// <summary>
    /// Unary, with path /services.Tags/RemoveTagCommunication.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply> __Method_RemoveTagCommunication = new grpc::Method<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagCommunication",
        __Marshaller_services_RemoveTagCommunicationRequest,
        __Marshaller_services_RemoveTagCommunicationReply);

    /// <summary>
    /// Unary, with path /services.Tags/RetrieveAllManagersNames. It returns in one call, unlike the
    /// Init/Read/Finalize managers descriptors below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply> __Method_RetrieveAllManagersNames = new grpc::Method<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveAllManagersNames",
        __Marshaller_services_RetrieveAllManagersNamesRequest,
        __Marshaller_services_RetrieveAllManagersNamesReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitRetrieveAllTagsName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> __Method_InitRetrieveAllTagsName = new grpc::Method<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveAllTagsName",
        __Marshaller_services_InitRetrieveAllTagsNameRequest,
        __Marshaller_services_InitRetrieveAllTagsNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadAllTagsName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply> __Method_ReadAllTagsName = new grpc::Method<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllTagsName",
        __Marshaller_services_ReadAllTagsNameRequest,
        __Marshaller_services_ReadAllTagsNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeRetrieveAllTagsName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> __Method_FinalizeRetrieveAllTagsName = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveAllTagsName",
        __Marshaller_services_FinalizeRetrieveAllTagsNameRequest,
        __Marshaller_services_FinalizeRetrieveAllTagsNameReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitRetrieveTagsNameByManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> __Method_InitRetrieveTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveTagsNameByManager",
        __Marshaller_services_InitRetrieveTagsNameByManagerRequest,
        __Marshaller_services_InitRetrieveTagsNameByManagerReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadTagsNameByManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply> __Method_ReadTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTagsNameByManager",
        __Marshaller_services_ReadTagsNameByManagerRequest,
        __Marshaller_services_ReadTagsNameByManagerReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeRetrieveTagsNameByManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Method_FinalizeRetrieveTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveTagsNameByManager",
        __Marshaller_services_FinalizeRetrieveTagsNameByManagerRequest,
        __Marshaller_services_FinalizeRetrieveTagsNameByManagerReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitRetrieveTagsNameTypeByManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> __Method_InitRetrieveTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveTagsNameTypeByManager",
        __Marshaller_services_InitRetrieveTagsNameTypeByManagerRequest,
        __Marshaller_services_InitRetrieveTagsNameTypeByManagerReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadTagsNameTypeByManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> __Method_ReadTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTagsNameTypeByManager",
        __Marshaller_services_ReadTagsNameTypeByManagerRequest,
        __Marshaller_services_ReadTagsNameTypeByManagerReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeRetrieveTagsNameTypeByManager.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> __Method_FinalizeRetrieveTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveTagsNameTypeByManager",
        __Marshaller_services_FinalizeRetrieveTagsNameTypeByManagerRequest,
        __Marshaller_services_FinalizeRetrieveTagsNameTypeByManagerReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitRetrieveDynamicTagsNames.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> __Method_InitRetrieveDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveDynamicTagsNames",
        __Marshaller_services_InitRetrieveDynamicTagsNamesRequest,
        __Marshaller_services_InitRetrieveDynamicTagsNamesReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadDynamicTagsNames.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply> __Method_ReadDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadDynamicTagsNames",
        __Marshaller_services_ReadDynamicTagsNamesRequest,
        __Marshaller_services_ReadDynamicTagsNamesReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeRetrieveDynamicTagsNames.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> __Method_FinalizeRetrieveDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveDynamicTagsNames",
        __Marshaller_services_FinalizeRetrieveDynamicTagsNamesRequest,
        __Marshaller_services_FinalizeRetrieveDynamicTagsNamesReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitGetManagers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply> __Method_InitGetManagers = new grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetManagers",
        __Marshaller_services_InitGetManagersRequest,
        __Marshaller_services_InitGetManagersReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadAllManagers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply> __Method_ReadAllManagers = new grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllManagers",
        __Marshaller_services_ReadAllManagersRequest,
        __Marshaller_services_ReadAllManagersReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeGetManagers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply> __Method_FinalizeGetManagers = new grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetManagers",
        __Marshaller_services_FinalizeGetManagersRequest,
        __Marshaller_services_FinalizeGetManagersReply);

    /// <summary>
    /// Unary, with path /services.Tags/InitGetUDTs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply> __Method_InitGetUDTs = new grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetUDTs",
        __Marshaller_services_InitGetUDTsRequest,
        __Marshaller_services_InitGetUDTsReply);

    /// <summary>
    /// Unary, with path /services.Tags/ReadAllUDTs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply> __Method_ReadAllUDTs = new grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllUDTs",
        __Marshaller_services_ReadAllUDTsRequest,
        __Marshaller_services_ReadAllUDTsReply);

    /// <summary>
    /// Unary, with path /services.Tags/FinalizeGetUDTs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply> __Method_FinalizeGetUDTs = new grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetUDTs",
        __Marshaller_services_FinalizeGetUDTsRequest,
        __Marshaller_services_FinalizeGetUDTsReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateTagDocument.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply> __Method_CreateTagDocument = new grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagDocument",
        __Marshaller_services_CreateTagDocumentRequest,
        __Marshaller_services_CreateTagDocumentReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply> __Method_CreateTag = new grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTag",
        __Marshaller_services_CreateTagRequest,
        __Marshaller_services_CreateTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateArray.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply> __Method_CreateArray = new grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateArray",
        __Marshaller_services_CreateArrayRequest,
        __Marshaller_services_CreateArrayReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateDynamicTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply> __Method_CreateDynamicTag = new grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDynamicTag",
        __Marshaller_services_CreateDynamicTagRequest,
        __Marshaller_services_CreateDynamicTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateDataTypeDoc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDataTypeDocRequest, global::GrpcProto.Protos.CreateDataTypeDocReply> __Method_CreateDataTypeDoc = new grpc::Method<global::GrpcProto.Protos.CreateDataTypeDocRequest, global::GrpcProto.Protos.CreateDataTypeDocReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDataTypeDoc",
        __Marshaller_services_CreateDataTypeDocRequest,
        __Marshaller_services_CreateDataTypeDocReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateDataTypeTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDataTypeTagRequest, global::GrpcProto.Protos.CreateDataTypeTagReply> __Method_CreateDataTypeTag = new grpc::Method<global::GrpcProto.Protos.CreateDataTypeTagRequest, global::GrpcProto.Protos.CreateDataTypeTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDataTypeTag",
        __Marshaller_services_CreateDataTypeTagRequest,
        __Marshaller_services_CreateDataTypeTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/DeleteTag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply> __Method_DeleteTag = new grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTag",
        __Marshaller_services_DeleteTagRequest,
        __Marshaller_services_DeleteTagReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetCommunicationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply> __Method_GetCommunicationInfo = new grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCommunicationInfo",
        __Marshaller_services_GetCommunicationInfoRequest,
        __Marshaller_services_GetCommunicationInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetHistoryInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply> __Method_GetHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryInfo",
        __Marshaller_services_GetHistoryInfoRequest,
        __Marshaller_services_GetHistoryInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAlarmHistoryInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Method_GetAlarmHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryInfo",
        __Marshaller_services_GetAlarmHistoryInfoRequest,
        __Marshaller_services_GetAlarmHistoryInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetAlarmInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply> __Method_GetAlarmInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmInfo",
        __Marshaller_services_GetAlarmInfoRequest,
        __Marshaller_services_GetAlarmInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTriggersInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply> __Method_GetTriggersInfo = new grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggersInfo",
        __Marshaller_services_GetTriggersInfoRequest,
        __Marshaller_services_GetTriggersInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetSimulationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply> __Method_GetSimulationInfo = new grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSimulationInfo",
        __Marshaller_services_GetSimulationInfoRequest,
        __Marshaller_services_GetSimulationInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetListOfTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply> __Method_GetListOfTags = new grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetListOfTags",
        __Marshaller_services_GetListOfTagsRequest,
        __Marshaller_services_GetListOfTagsReply);

    /// <summary>
    /// Unary, with path /services.Tags/RegisterClientCallback. Registration is a single request and
    /// reply, so no stream is held open by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply> __Method_RegisterClientCallback = new grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterClientCallback",
        __Marshaller_services_RegisterClientCallbackRequest,
        __Marshaller_services_RegisterClientCallbackReply);

    /// <summary>
    /// Unary, with path /services.Tags/UnregisterClientCallback.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply> __Method_UnregisterClientCallback = new grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnregisterClientCallback",
        __Marshaller_services_UnregisterClientCallbackRequest,
        __Marshaller_services_UnregisterClientCallbackReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagsFromGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply> __Method_GetTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroup",
        __Marshaller_services_GetTagsFromGroupRequest,
        __Marshaller_services_GetTagsFromGroupReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetTagsFromGroupId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Method_GetTagsFromGroupId = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroupId",
        __Marshaller_services_GetTagsFromGroupIdRequest,
        __Marshaller_services_GetTagsFromGroupIdReply);

    /// <summary>
    /// Unary, with path /services.Tags/CopyDataTypes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply> __Method_CopyDataTypes = new grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CopyDataTypes",
        __Marshaller_services_CopyDataTypesRequest,
        __Marshaller_services_CopyDataTypesReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateTagsGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply> __Method_CreateTagsGroup = new grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagsGroup",
        __Marshaller_services_CreateTagsGroupRequest,
        __Marshaller_services_CreateTagsGroupReply);

    /// <summary>
    /// Unary, with path /services.Tags/DeleteTagsGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply> __Method_DeleteTagsGroup = new grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTagsGroup",
        __Marshaller_services_DeleteTagsGroupRequest,
        __Marshaller_services_DeleteTagsGroupReply);

    /// <summary>
    /// Unary, with path /services.Tags/AddTagsToGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply> __Method_AddTagsToGroup = new grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTagsToGroup",
        __Marshaller_services_AddTagsToGroupRequest,
        __Marshaller_services_AddTagsToGroupReply);

    /// <summary>
    /// Unary, with path /services.Tags/RemoveTagsFromGroup.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Method_RemoveTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromGroup",
        __Marshaller_services_RemoveTagsFromGroupRequest,
        __Marshaller_services_RemoveTagsFromGroupReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetNotificationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply> __Method_GetNotificationInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationInfo",
        __Marshaller_services_GetNotificationInfoRequest,
        __Marshaller_services_GetNotificationInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetNotificationsInfo. It differs from the previous path only
    /// by the "s" in Notifications.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply> __Method_GetNotificationsInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationsInfo",
        __Marshaller_services_GetNotificationsInfoRequest,
        __Marshaller_services_GetNotificationsInfoReply);

    /// <summary>
    /// Unary, with path /services.Tags/CreateNotification.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply> __Method_CreateNotification = new grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateNotification",
        __Marshaller_services_CreateNotificationRequest,
        __Marshaller_services_CreateNotificationReply);

    /// <summary>
    /// Unary, with path /services.Tags/DeleteNotification.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply> __Method_DeleteNotification = new grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteNotification",
        __Marshaller_services_DeleteNotificationRequest,
        __Marshaller_services_DeleteNotificationReply);

    /// <summary>
    /// Unary, with path /services.Tags/GetViewerTags. It is the last of the 153 descriptors: 148
    /// unary, 2 client-streaming and 3 server-streaming.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply> __Method_GetViewerTags = new grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetViewerTags",
        __Marshaller_services_GetViewerTagsRequest,
        __Marshaller_services_GetViewerTagsReply);

    /// <summary>
    /// A single reference shared by the whole process because it is static. Since Tags is abstract,
    /// any object stored here must be an instance of a derived class.
    /// </summary>
    private static Tags instance;
}
#endregion
