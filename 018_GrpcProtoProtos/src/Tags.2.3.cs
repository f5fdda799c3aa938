#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

// Disable warning about extending obsolete class, since we don't completely care about use of ClientBase
#pragma warning disable 612

namespace GrpcProto.Protos {
  /// <summary>Service for executing tags functions</summary>
  public abstract partial class Tags
  {
    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, TagsBase serviceImpl)
    {
      // CheckTagsChangedStream is registered as server-streaming. Its handler receives the
      // request, an IServerStreamWriter of CheckTagsChangedStreamReply and the ServerCallContext,
      // and returns a Task, so it can write any number of replies before it completes. The null
      // test is repeated on every line: with a null serviceImpl the descriptor is added with a
      // null handler, while converting the method group on a null instance would throw instead.
      serviceBinder.AddMethod(__Method_CheckTagsChangedStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply>(serviceImpl.CheckTagsChangedStream));
      // This is the second and last server-streaming registration; every later line uses
      // UnaryServerMethod. The descriptor and the delegate must carry the same TRequest and
      // TResponse, because AddMethod's generic overloads tie them together, so a mismatched pair
      // fails to compile rather than fail at run time.
      serviceBinder.AddMethod(__Method_CheckCommunicationChangedStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply>(serviceImpl.CheckCommunicationChangedStream));
      // From here on, each handler is a UnaryServerMethod. It takes one request plus the
      // ServerCallContext and returns a Task of exactly one reply. Creating the delegate from
      // serviceImpl.IsConnected binds to the instance's most-derived override at this moment, so
      // later changes to the variable do not change what was bound.
      serviceBinder.AddMethod(__Method_IsConnected, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply>(serviceImpl.IsConnected));
      // A single request and reply pair per call; the reply type GetRedundantStatusReply is what
      // the delegate's Task must produce.
      serviceBinder.AddMethod(__Method_GetRedundantStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply>(serviceImpl.GetRedundantStatus));
      // Each registration is independent of the others. Moving a line only changes the order in
      // which the binder receives it.
      serviceBinder.AddMethod(__Method_ViewPing, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply>(serviceImpl.ViewPing));
      serviceBinder.AddMethod(__Method_CheckNumberOfViewers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply>(serviceImpl.CheckNumberOfViewers));
      // RemoveViewer is bound like the viewer queries above it; BindService keeps no viewer state
      // of its own between the calls.
      serviceBinder.AddMethod(__Method_RemoveViewer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply>(serviceImpl.RemoveViewer));
      // The tag-metadata lookups begin here. Each request type is distinct, even where two methods
      // look alike, so no handler can be shared between descriptors without changing both type
      // arguments.
      serviceBinder.AddMethod(__Method_GetFullTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply>(serviceImpl.GetFullTagName));
      serviceBinder.AddMethod(__Method_GetPropertyFromName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply>(serviceImpl.GetPropertyFromName));
      serviceBinder.AddMethod(__Method_GetTagType, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply>(serviceImpl.GetTagType));
      // GetTagSize and GetSizePropertyName are separate RPCs with their own message types. Neither
      // registration depends on the other being present.
      serviceBinder.AddMethod(__Method_GetTagSize, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply>(serviceImpl.GetTagSize));
      serviceBinder.AddMethod(__Method_GetSizePropertyName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply>(serviceImpl.GetSizePropertyName));
      serviceBinder.AddMethod(__Method_GetDynamicSizeProperty, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply>(serviceImpl.GetDynamicSizeProperty));
      // GetTagMembers takes its own request type, so a change to that message affects only this
      // line's type arguments and the matching handler.
      serviceBinder.AddMethod(__Method_GetTagMembers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply>(serviceImpl.GetTagMembers));
      serviceBinder.AddMethod(__Method_GetManagerNameFromTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply>(serviceImpl.GetManagerNameFromTagName));
      // LoadAllTagsDataWatcher is an ordinary unary call here. Any lengthy work happens inside the
      // handler, and the binding treats it like any other request.
      serviceBinder.AddMethod(__Method_LoadAllTagsDataWatcher, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply>(serviceImpl.LoadAllTagsDataWatcher));
      // The three feeder-item methods, Initialize, Read and Finalize, are bound as separate unary
      // calls. BindService links them in no way, so any sequence they need has to be kept by
      // callers and handlers rather than by this binding.
      serviceBinder.AddMethod(__Method_InitializeRetrieveFeederItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply>(serviceImpl.InitializeRetrieveFeederItems));
      serviceBinder.AddMethod(__Method_ReadFeededItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply>(serviceImpl.ReadFeededItems));
      // Finalize closes the feeder-item trio. Dropping any one of the three lines leaves the
      // binder without that method while the others stay registered.
      serviceBinder.AddMethod(__Method_FinalizeRetrieveFeederItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply>(serviceImpl.FinalizeRetrieveFeederItems));
      // The next 27 registrations follow one pattern of nine triples, EnableX, EnableXEx and
      // DisableX, for LoLo, Lo, HiHi, Hi, Deviation, WatchDog, Freeze, BooleanTrue and
      // BooleanFalse. Each Ex variant has its own request and reply types, so it is a distinct RPC
      // rather than an overload.
      serviceBinder.AddMethod(__Method_EnableLoLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply>(serviceImpl.EnableLoLo));
      // EnableLoLoEx uses EnableLoLoExRequest, not EnableLoLoRequest. Swapping the handler for the
      // non-Ex one would not compile, because the delegate's type arguments differ.
      serviceBinder.AddMethod(__Method_EnableLoLoEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply>(serviceImpl.EnableLoLoEx));
      serviceBinder.AddMethod(__Method_DisableLoLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply>(serviceImpl.DisableLoLo));
      // Second triple, for Lo, built in the same Enable, EnableEx, Disable order as LoLo.
      serviceBinder.AddMethod(__Method_EnableLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply>(serviceImpl.EnableLo));
      serviceBinder.AddMethod(__Method_EnableLoEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply>(serviceImpl.EnableLoEx));
      serviceBinder.AddMethod(__Method_DisableLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply>(serviceImpl.DisableLo));
      // Third triple, for HiHi. The order inside each triple is consistent, which makes a missing
      // or swapped line easy to spot when comparing triples.
      serviceBinder.AddMethod(__Method_EnableHiHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply>(serviceImpl.EnableHiHi));
      serviceBinder.AddMethod(__Method_EnableHiHiEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply>(serviceImpl.EnableHiHiEx));
      serviceBinder.AddMethod(__Method_DisableHiHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply>(serviceImpl.DisableHiHi));
      // Fourth triple, for Hi. Its request types are separate from the HiHi ones, so the two
      // groups can change independently.
      serviceBinder.AddMethod(__Method_EnableHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply>(serviceImpl.EnableHi));
      serviceBinder.AddMethod(__Method_EnableHiEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply>(serviceImpl.EnableHiEx));
      serviceBinder.AddMethod(__Method_DisableHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply>(serviceImpl.DisableHi));
      // Fifth triple, for Deviation, registered with the same three-part shape as the limit
      // triples before it.
      serviceBinder.AddMethod(__Method_EnableDeviation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply>(serviceImpl.EnableDeviation));
      serviceBinder.AddMethod(__Method_EnableDeviationEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply>(serviceImpl.EnableDeviationEx));
      serviceBinder.AddMethod(__Method_DisableDeviation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply>(serviceImpl.DisableDeviation));
      // Sixth triple, for WatchDog. It follows the same shape, so adding a new variant means
      // adding three lines here along with the matching descriptors and handlers.
      serviceBinder.AddMethod(__Method_EnableWatchDog, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply>(serviceImpl.EnableWatchDog));
      serviceBinder.AddMethod(__Method_EnableWatchDogEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply>(serviceImpl.EnableWatchDogEx));
      serviceBinder.AddMethod(__Method_DisableWatchDog, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply>(serviceImpl.DisableWatchDog));
      // Seventh triple, for Freeze.
      serviceBinder.AddMethod(__Method_EnableFreeze, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply>(serviceImpl.EnableFreeze));
      serviceBinder.AddMethod(__Method_EnableFreezeEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply>(serviceImpl.EnableFreezeEx));
      serviceBinder.AddMethod(__Method_DisableFreeze, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply>(serviceImpl.DisableFreeze));
      // The last two triples cover BooleanTrue and BooleanFalse. Each has its own Enable, EnableEx
      // and Disable messages rather than one shared Boolean message.
      serviceBinder.AddMethod(__Method_EnableBooleanTrue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply>(serviceImpl.EnableBooleanTrue));
      serviceBinder.AddMethod(__Method_EnableBooleanTrueEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply>(serviceImpl.EnableBooleanTrueEx));
      serviceBinder.AddMethod(__Method_DisableBooleanTrue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply>(serviceImpl.DisableBooleanTrue));
      // BooleanFalse triple; DisableBooleanFalse ends the 27-line Enable and Disable block.
      serviceBinder.AddMethod(__Method_EnableBooleanFalse, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply>(serviceImpl.EnableBooleanFalse));
      serviceBinder.AddMethod(__Method_EnableBooleanFalseEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply>(serviceImpl.EnableBooleanFalseEx));
      serviceBinder.AddMethod(__Method_DisableBooleanFalse, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply>(serviceImpl.DisableBooleanFalse));
      // Three list queries, GetAllAlarmedTags, GetAllAcknowledgedTags and GetAllNormalizedTags,
      // are followed by three count queries in the same order. Each is a separate RPC, so a list
      // and its count are fetched in two calls.
      serviceBinder.AddMethod(__Method_GetAllAlarmedTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply>(serviceImpl.GetAllAlarmedTags));
      serviceBinder.AddMethod(__Method_GetAllAcknowledgedTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply>(serviceImpl.GetAllAcknowledgedTags));
      serviceBinder.AddMethod(__Method_GetAllNormalizedTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply>(serviceImpl.GetAllNormalizedTags));
      // The count variants come as three lines matching the three list queries above, with
      // distinct *NumberRequest and *NumberReply types.
      serviceBinder.AddMethod(__Method_GetAlarmedTagsNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply>(serviceImpl.GetAlarmedTagsNumber));
      serviceBinder.AddMethod(__Method_GetAcknowledgedTagsNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply>(serviceImpl.GetAcknowledgedTagsNumber));
      serviceBinder.AddMethod(__Method_GetNormalizedTagsNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply>(serviceImpl.GetNormalizedTagsNumber));
      // Per-tag alarm status and alarm lookup by state are bound as two unrelated unary methods.
      serviceBinder.AddMethod(__Method_GetTagAlarmStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply>(serviceImpl.GetTagAlarmStatus));
      serviceBinder.AddMethod(__Method_GetTagAlarmsByState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply>(serviceImpl.GetTagAlarmsByState));
      // Ack is bound like any other unary method; whatever it changes is done inside the handler.
      serviceBinder.AddMethod(__Method_Ack, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply>(serviceImpl.Ack));
      // GetAlarmConfig and SetAlarmConfig form a read and write pair with separate messages.
      // Removing one line leaves only half of the pair reachable through this binder.
      serviceBinder.AddMethod(__Method_GetAlarmConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply>(serviceImpl.GetAlarmConfig));
      serviceBinder.AddMethod(__Method_SetAlarmConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply>(serviceImpl.SetAlarmConfig));
      // GetSaveHist and SetSaveHist are another read and write pair, registered next to each
      // other.
      serviceBinder.AddMethod(__Method_GetSaveHist, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply>(serviceImpl.GetSaveHist));
      serviceBinder.AddMethod(__Method_SetSaveHist, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply>(serviceImpl.SetSaveHist));
      // GetRowStructTypeFromTagName is followed by IsValidTag and two MTV queries, each with its
      // own request and reply types.
      serviceBinder.AddMethod(__Method_GetRowStructTypeFromTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply>(serviceImpl.GetRowStructTypeFromTagName));
      serviceBinder.AddMethod(__Method_IsValidTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply>(serviceImpl.IsValidTag));
      // The two MTV methods, columns fields and row configuration, are bound one after the other
      // as plain unary calls.
      serviceBinder.AddMethod(__Method_GetMTVColumnsFields, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply>(serviceImpl.GetMTVColumnsFields));
      serviceBinder.AddMethod(__Method_GetMTVRowConfiguration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply>(serviceImpl.GetMTVRowConfiguration));
      // Manager validation, manager removal and the CanConnect check follow; none of them depends
      // on another being registered.
      serviceBinder.AddMethod(__Method_IsManagerValid, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply>(serviceImpl.IsManagerValid));
      serviceBinder.AddMethod(__Method_RemoveManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply>(serviceImpl.RemoveManager));
      serviceBinder.AddMethod(__Method_CanConnect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply>(serviceImpl.CanConnect));
      // Three property readers differ only in how many tags and properties each request names: one
      // property from one tag, properties from several tags, and properties from one tag. They are
      // distinct RPCs with distinct messages.
      serviceBinder.AddMethod(__Method_GetPropertyFromTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply>(serviceImpl.GetPropertyFromTag));
      serviceBinder.AddMethod(__Method_GetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply>(serviceImpl.GetPropertiesFromTags));
      serviceBinder.AddMethod(__Method_GetPropertiesFromTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply>(serviceImpl.GetPropertiesFromTag));
      // ChangeTagProperty and its Ex variant are bound separately, like the Enable and EnableEx
      // pairs above.
      serviceBinder.AddMethod(__Method_ChangeTagProperty, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply>(serviceImpl.ChangeTagProperty));
      serviceBinder.AddMethod(__Method_ChangeTagPropertyEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply>(serviceImpl.ChangeTagPropertyEx));
      // GetTagValues and SetValuesToTagProperties are a read and write pair on values.
      serviceBinder.AddMethod(__Method_GetTagValues, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply>(serviceImpl.GetTagValues));
      serviceBinder.AddMethod(__Method_SetValuesToTagProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply>(serviceImpl.SetValuesToTagProperties));
      // Two Initialize registrations, InitializeGetPropertiesFromTags and
      // InitializeGetPropertyFromTags, are followed by only one Read and one Finalize method, both
      // named for GetPropertiesFromTags.
      serviceBinder.AddMethod(__Method_InitializeGetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply>(serviceImpl.InitializeGetPropertiesFromTags));
      serviceBinder.AddMethod(__Method_InitializeGetPropertyFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply>(serviceImpl.InitializeGetPropertyFromTags));
      // The Read step of the properties batch; the binding does not enforce that an Initialize
      // call comes first.
      serviceBinder.AddMethod(__Method_ReadGetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply>(serviceImpl.ReadGetPropertiesFromTags));
      serviceBinder.AddMethod(__Method_FinalizeGetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply>(serviceImpl.FinalizeGetPropertiesFromTags));
      // GetAlarmPropsIndex and GetTagNameFromScreenTagName are standalone unary lookups.
      serviceBinder.AddMethod(__Method_GetAlarmPropsIndex, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply>(serviceImpl.GetAlarmPropsIndex));
      serviceBinder.AddMethod(__Method_GetTagNameFromScreenTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply>(serviceImpl.GetTagNameFromScreenTagName));
      // Downloading all tags is split into Initialize, Consume and Finalize. The middle step is
      // named Consume rather than Read, but it is bound the same way.
      serviceBinder.AddMethod(__Method_InitializeDownloadAllTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply>(serviceImpl.InitializeDownloadAllTags));
      serviceBinder.AddMethod(__Method_ConsumeDownloadAllTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply>(serviceImpl.ConsumeDownloadAllTags));
      serviceBinder.AddMethod(__Method_FinalizeDownloadAllTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply>(serviceImpl.FinalizeDownloadAllTags));
      // ChangeTagsNameToValue is bound like the other unary calls, ahead of the subscription
      // methods.
      serviceBinder.AddMethod(__Method_ChangeTagsNameToValue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply>(serviceImpl.ChangeTagsNameToValue));
      // Subscribe and SubscribeWithType are unary, not streaming. Each call returns one
      // SubscribeReply or SubscribeWithTypeReply; in this binding, only the two streaming methods
      // at the top can push repeated replies.
      serviceBinder.AddMethod(__Method_Subscribe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply>(serviceImpl.Subscribe));
      serviceBinder.AddMethod(__Method_SubscribeWithType, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply>(serviceImpl.SubscribeWithType));
      // Unsubscribe has its own message pair and is registered separately from the two Subscribe
      // variants.
      serviceBinder.AddMethod(__Method_Unsubscribe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply>(serviceImpl.Unsubscribe));
      serviceBinder.AddMethod(__Method_SetTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply>(serviceImpl.SetTags));
      // The dynamic-vector group covers length, clear, a clear-status check, and add and remove
      // for tags, with AddTag and RemoveTag listed between the vector-specific add and remove.
      serviceBinder.AddMethod(__Method_DynamicLength, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply>(serviceImpl.DynamicLength));
      serviceBinder.AddMethod(__Method_ClearDynamicVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply>(serviceImpl.ClearDynamicVector));
      // IsClearDynamicVectorFinalized is a separate unary query. Any polling after
      // ClearDynamicVector is up to the caller, since the binding ties the two together in no way.
      serviceBinder.AddMethod(__Method_IsClearDynamicVectorFinalized, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply>(serviceImpl.IsClearDynamicVectorFinalized));
      serviceBinder.AddMethod(__Method_AddTagToDynamicVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply>(serviceImpl.AddTagToDynamicVector));
      serviceBinder.AddMethod(__Method_AddTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply>(serviceImpl.AddTag));
      serviceBinder.AddMethod(__Method_RemoveTagFromDynamicVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply>(serviceImpl.RemoveTagFromDynamicVector));
      serviceBinder.AddMethod(__Method_RemoveTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply>(serviceImpl.RemoveTag));
      // Filter methods follow the Initialize, Read, Finalize shape again, each as its own unary
      // RPC.
      serviceBinder.AddMethod(__Method_InitializeFilter, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply>(serviceImpl.InitializeFilter));
      serviceBinder.AddMethod(__Method_ReadFilter, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply>(serviceImpl.ReadFilter));
      serviceBinder.AddMethod(__Method_FinalizeFilter, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply>(serviceImpl.FinalizeFilter));
      // GetChartCategoryTagNames and GetChartValuesName are single calls. The vector form after
      // them uses an Init, Read, Finalize trio, so the same data family is reachable both ways.
      serviceBinder.AddMethod(__Method_GetChartCategoryTagNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply>(serviceImpl.GetChartCategoryTagNames));
      serviceBinder.AddMethod(__Method_GetChartValuesName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply>(serviceImpl.GetChartValuesName));
      // InitGetChartValuesNameVector opens the chart trio. Note the "Init" rather than
      // "Initialize" spelling, which differs from the feeder and filter trios and must match the
      // descriptor and handler names exactly.
      serviceBinder.AddMethod(__Method_InitGetChartValuesNameVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply>(serviceImpl.InitGetChartValuesNameVector));
      serviceBinder.AddMethod(__Method_ReadChartValuesNameVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply>(serviceImpl.ReadChartValuesNameVector));
      serviceBinder.AddMethod(__Method_FinalizeGetChartValuesNameVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply>(serviceImpl.FinalizeGetChartValuesNameVector));
      // StartStopTagSimulation is one RPC for both directions; which one applies is carried in its
      // request, not in a separate method.
      serviceBinder.AddMethod(__Method_StartStopTagSimulation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply>(serviceImpl.StartStopTagSimulation));
      serviceBinder.AddMethod(__Method_RemoveTagCommunication, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply>(serviceImpl.RemoveTagCommunication));
      // RetrieveAllManagersNames returns its result in one reply, while later manager listing uses
      // the InitGetManagers, ReadAllManagers, FinalizeGetManagers trio.
      serviceBinder.AddMethod(__Method_RetrieveAllManagersNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply>(serviceImpl.RetrieveAllManagersNames));
      // Four name-retrieval trios follow: all tag names, tag names by manager, tag names and types
      // by manager, and dynamic tag names. Each uses Init, Read and Finalize.
      serviceBinder.AddMethod(__Method_InitRetrieveAllTagsName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply>(serviceImpl.InitRetrieveAllTagsName));
      serviceBinder.AddMethod(__Method_ReadAllTagsName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply>(serviceImpl.ReadAllTagsName));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveAllTagsName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply>(serviceImpl.FinalizeRetrieveAllTagsName));
      // The by-manager trio has its own messages, separate from the all-tags trio above.
      serviceBinder.AddMethod(__Method_InitRetrieveTagsNameByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply>(serviceImpl.InitRetrieveTagsNameByManager));
      serviceBinder.AddMethod(__Method_ReadTagsNameByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply>(serviceImpl.ReadTagsNameByManager));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveTagsNameByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply>(serviceImpl.FinalizeRetrieveTagsNameByManager));
      // The name-and-type trio differs from the plain by-manager trio only in message types; both
      // remain registered.
      serviceBinder.AddMethod(__Method_InitRetrieveTagsNameTypeByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply>(serviceImpl.InitRetrieveTagsNameTypeByManager));
      serviceBinder.AddMethod(__Method_ReadTagsNameTypeByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply>(serviceImpl.ReadTagsNameTypeByManager));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveTagsNameTypeByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply>(serviceImpl.FinalizeRetrieveTagsNameTypeByManager));
      // Dynamic tag names complete the four retrieval trios.
      serviceBinder.AddMethod(__Method_InitRetrieveDynamicTagsNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply>(serviceImpl.InitRetrieveDynamicTagsNames));
      serviceBinder.AddMethod(__Method_ReadDynamicTagsNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply>(serviceImpl.ReadDynamicTagsNames));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveDynamicTagsNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply>(serviceImpl.FinalizeRetrieveDynamicTagsNames));
      // The manager listing trio uses ReadAllManagers as its middle step.
      serviceBinder.AddMethod(__Method_InitGetManagers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply>(serviceImpl.InitGetManagers));
      serviceBinder.AddMethod(__Method_ReadAllManagers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply>(serviceImpl.ReadAllManagers));
      serviceBinder.AddMethod(__Method_FinalizeGetManagers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply>(serviceImpl.FinalizeGetManagers));
      // The UDT listing trio follows the same Init, ReadAll, Finalize naming as the managers trio.
      serviceBinder.AddMethod(__Method_InitGetUDTs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply>(serviceImpl.InitGetUDTs));
      serviceBinder.AddMethod(__Method_ReadAllUDTs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply>(serviceImpl.ReadAllUDTs));
      serviceBinder.AddMethod(__Method_FinalizeGetUDTs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply>(serviceImpl.FinalizeGetUDTs));
      // The creation methods cover a document, a tag, an array and a dynamic tag, each with its
      // own request type, followed by DeleteTag.
      serviceBinder.AddMethod(__Method_CreateTagDocument, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply>(serviceImpl.CreateTagDocument));
      serviceBinder.AddMethod(__Method_CreateTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply>(serviceImpl.CreateTag));
      serviceBinder.AddMethod(__Method_CreateArray, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply>(serviceImpl.CreateArray));
      serviceBinder.AddMethod(__Method_CreateDynamicTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply>(serviceImpl.CreateDynamicTag));
      serviceBinder.AddMethod(__Method_DeleteTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply>(serviceImpl.DeleteTag));
      // Six Get*Info queries follow for communication, history, alarm history, alarm, triggers and
      // simulation, each as its own unary RPC.
      serviceBinder.AddMethod(__Method_GetCommunicationInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply>(serviceImpl.GetCommunicationInfo));
      serviceBinder.AddMethod(__Method_GetHistoryInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply>(serviceImpl.GetHistoryInfo));
      serviceBinder.AddMethod(__Method_GetAlarmHistoryInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply>(serviceImpl.GetAlarmHistoryInfo));
      serviceBinder.AddMethod(__Method_GetAlarmInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply>(serviceImpl.GetAlarmInfo));
      serviceBinder.AddMethod(__Method_GetTriggersInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply>(serviceImpl.GetTriggersInfo));
      serviceBinder.AddMethod(__Method_GetSimulationInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply>(serviceImpl.GetSimulationInfo));
      // GetListOfTags is followed by RegisterClientCallback and UnregisterClientCallback. These
      // are plain unary calls here; any callback bookkeeping lives in the handlers.
      serviceBinder.AddMethod(__Method_GetListOfTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply>(serviceImpl.GetListOfTags));
      serviceBinder.AddMethod(__Method_RegisterClientCallback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply>(serviceImpl.RegisterClientCallback));
      serviceBinder.AddMethod(__Method_UnregisterClientCallback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply>(serviceImpl.UnregisterClientCallback));
      // The group methods cover lookup by group and by group id, CopyDataTypes, group creation and
      // deletion, and adding and removing tags in a group.
      serviceBinder.AddMethod(__Method_GetTagsFromGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply>(serviceImpl.GetTagsFromGroup));
      serviceBinder.AddMethod(__Method_GetTagsFromGroupId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply>(serviceImpl.GetTagsFromGroupId));
      serviceBinder.AddMethod(__Method_CopyDataTypes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply>(serviceImpl.CopyDataTypes));
      serviceBinder.AddMethod(__Method_CreateTagsGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply>(serviceImpl.CreateTagsGroup));
      serviceBinder.AddMethod(__Method_DeleteTagsGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply>(serviceImpl.DeleteTagsGroup));
      // AddTagsToGroup and RemoveTagsFromGroup act on several tags per request, unlike the
      // single-tag AddTag and RemoveTag above.
      serviceBinder.AddMethod(__Method_AddTagsToGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply>(serviceImpl.AddTagsToGroup));
      serviceBinder.AddMethod(__Method_RemoveTagsFromGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply>(serviceImpl.RemoveTagsFromGroup));
      // The notification methods are two readers, one for a single notification and one for many,
      // then create and delete.
      serviceBinder.AddMethod(__Method_GetNotificationInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply>(serviceImpl.GetNotificationInfo));
      serviceBinder.AddMethod(__Method_GetNotificationsInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply>(serviceImpl.GetNotificationsInfo));
      serviceBinder.AddMethod(__Method_CreateNotification, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply>(serviceImpl.CreateNotification));
      serviceBinder.AddMethod(__Method_DeleteNotification, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply>(serviceImpl.DeleteNotification));
      // GetViewerTags is the last registration. BindService returns nothing, so the binder holds
      // every result, and a new RPC is only exposed through this path once a line is added here.
      serviceBinder.AddMethod(__Method_GetViewerTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply>(serviceImpl.GetViewerTags));
    }

  }
}
#endregion
