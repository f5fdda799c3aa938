/*
 * Registers the Tags service's remote calls with a gRPC service binder, pairing each call's method
 * descriptor with a delegate that forwards to the same-named method on a TagsBase implementation.
 * BindService is the single entry point: a host passes in its binder and an implementation, and
 * the method makes 149 AddMethod calls in a fixed sequence. The first two are server-streaming and
 * the remaining 147 are unary. No state is kept here: the binder records what it receives, and the
 * implementation instance is captured inside each delegate. If the implementation is null, every
 * call is still registered, but with a null handler.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///The Tags service definition.
  /// </summary>
  public static partial class Tags
  {
    /// <summary>
    /// BindService returns nothing and does no work beyond calling AddMethod. What the binder does
    /// with each descriptor and handler pair is up to the ServiceBinderBase subclass passed in. The
    /// method is static and reads no fields apart from the descriptor fields. It can therefore be
    /// called more than once, with different binders or implementations, and each call produces an
    /// independent set of registrations.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, TagsBase serviceImpl)
    {
      // This is a server-streaming registration. ServerStreamingServerMethod has the shape
      // (request, IServerStreamWriter of the reply type, ServerCallContext) and returns a Task.
      // The implementation can therefore write any number of CheckTagsChangedStreamReply messages
      // through the writer, and the call ends when that Task completes. The null test is evaluated
      // separately on each line. With a null serviceImpl, the binder receives a null handler
      // rather than this line throwing NullReferenceException when it reads
      // serviceImpl.CheckTagsChangedStream.
      serviceBinder.AddMethod(__Method_CheckTagsChangedStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply>(serviceImpl.CheckTagsChangedStream));
      // This is the second and last server-streaming registration, using the same writer-based
      // shape as the line above with its own CheckCommunicationChangedStream request and reply
      // types. AddMethod selects its overload from the delegate type, so a new streaming call must
      // be wrapped in ServerStreamingServerMethod rather than UnaryServerMethod. Its generic
      // arguments must also match the descriptor's request and reply types, or the line does not
      // compile.
      serviceBinder.AddMethod(__Method_CheckCommunicationChangedStream, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply>(serviceImpl.CheckCommunicationChangedStream));
      // Every registration from here on is unary. UnaryServerMethod takes (request,
      // ServerCallContext) and returns a Task of the reply, so each such call receives exactly one
      // request and completes with exactly one reply. The delegate is created from
      // serviceImpl.IsConnected at bind time and captures that instance. A different
      // implementation only takes effect if BindService is called again with it.
      serviceBinder.AddMethod(__Method_IsConnected, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply>(serviceImpl.IsConnected));
      // GetRedundantStatus follows the same template as every unary line: the descriptor field
      // named __Method_ plus the call name, then a handler built from the implementation method of
      // that name, with the call's own Request and Reply types as generic arguments.
      serviceBinder.AddMethod(__Method_GetRedundantStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply>(serviceImpl.GetRedundantStatus));
      // ViewPing, CheckNumberOfViewers and RemoveViewer are three separate unary registrations.
      // This method does not link them to each other. Any viewer bookkeeping that spans these
      // calls is therefore kept entirely by the implementation, and serviceImpl is the only object
      // their handlers share.
      serviceBinder.AddMethod(__Method_ViewPing, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply>(serviceImpl.ViewPing));
      serviceBinder.AddMethod(__Method_CheckNumberOfViewers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply>(serviceImpl.CheckNumberOfViewers));
      serviceBinder.AddMethod(__Method_RemoveViewer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply>(serviceImpl.RemoveViewer));
      // The calls from GetFullTagName through GetManagerNameFromTagName are one-request, one-reply
      // lookups. Each call has its own request and reply message types, and AddMethod infers its
      // generic parameters from both the descriptor and the delegate. Pairing a descriptor with
      // the wrong implementation method therefore fails to compile instead of misrouting calls at
      // run time.
      serviceBinder.AddMethod(__Method_GetFullTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply>(serviceImpl.GetFullTagName));
      serviceBinder.AddMethod(__Method_GetPropertyFromName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply>(serviceImpl.GetPropertyFromName));
      serviceBinder.AddMethod(__Method_GetTagType, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply>(serviceImpl.GetTagType));
      serviceBinder.AddMethod(__Method_GetTagSize, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply>(serviceImpl.GetTagSize));
      // GetSizePropertyName and GetDynamicSizeProperty sit next to GetTagSize but are separate
      // calls, each with its own descriptor and message types. A client that needs more than one
      // of these answers makes one call per answer.
      serviceBinder.AddMethod(__Method_GetSizePropertyName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply>(serviceImpl.GetSizePropertyName));
      serviceBinder.AddMethod(__Method_GetDynamicSizeProperty, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply>(serviceImpl.GetDynamicSizeProperty));
      serviceBinder.AddMethod(__Method_GetTagMembers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply>(serviceImpl.GetTagMembers));
      serviceBinder.AddMethod(__Method_GetManagerNameFromTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply>(serviceImpl.GetManagerNameFromTagName));
      // LoadAllTagsDataWatcher is registered as unary. However long the implementation takes, the
      // client receives a single LoadAllTagsDataWatcherReply when the returned Task completes, and
      // no intermediate progress through this handler.
      serviceBinder.AddMethod(__Method_LoadAllTagsDataWatcher, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply>(serviceImpl.LoadAllTagsDataWatcher));
      // InitializeRetrieveFeederItems, ReadFeededItems and FinalizeRetrieveFeederItems are bound
      // as three independent unary calls, not as one streaming call. Nothing in this binding
      // carries state from one to the next. Any session or cursor that links an initialize to its
      // reads and its finalize must be held by serviceImpl, because that instance is the only
      // thing the three delegates have in common.
      serviceBinder.AddMethod(__Method_InitializeRetrieveFeederItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply>(serviceImpl.InitializeRetrieveFeederItems));
      serviceBinder.AddMethod(__Method_ReadFeededItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply>(serviceImpl.ReadFeededItems));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveFeederItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply>(serviceImpl.FinalizeRetrieveFeederItems));
      // From EnableLoLo to DisableBooleanFalse, one pattern repeats nine times: Enable, EnableEx
      // and Disable for LoLo, Lo, HiHi, Hi, Deviation, WatchDog, Freeze, BooleanTrue and
      // BooleanFalse, giving 27 unary lines in all. Another kind following this pattern would need
      // three lines here, each paired with its own __Method_ descriptor field and its own message
      // types.
      serviceBinder.AddMethod(__Method_EnableLoLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply>(serviceImpl.EnableLoLo));
      // EnableLoLoEx is not an overload of EnableLoLo. gRPC identifies a call by its service and
      // method name, so the Ex variant is a distinct call with its own descriptor, its own
      // EnableLoLoExRequest and EnableLoLoExReply types, and its own implementation method.
      serviceBinder.AddMethod(__Method_EnableLoLoEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply>(serviceImpl.EnableLoLoEx));
      // Disable is bound separately from both Enable variants. Whether disabling undoes a plain or
      // an Ex enable is decided by the implementation, because the binder only maps each name to
      // its handler.
      serviceBinder.AddMethod(__Method_DisableLoLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply>(serviceImpl.DisableLoLo));
      serviceBinder.AddMethod(__Method_EnableLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply>(serviceImpl.EnableLo));
      serviceBinder.AddMethod(__Method_EnableLoEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply>(serviceImpl.EnableLoEx));
      serviceBinder.AddMethod(__Method_DisableLo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply>(serviceImpl.DisableLo));
      // The HiHi triple keeps the same Enable, EnableEx, Disable order used for LoLo and Lo.
      // Within this method the order of lines has no effect on routing; it only keeps related
      // calls together for readers.
      serviceBinder.AddMethod(__Method_EnableHiHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply>(serviceImpl.EnableHiHi));
      serviceBinder.AddMethod(__Method_EnableHiHiEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply>(serviceImpl.EnableHiHiEx));
      serviceBinder.AddMethod(__Method_DisableHiHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply>(serviceImpl.DisableHiHi));
      serviceBinder.AddMethod(__Method_EnableHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply>(serviceImpl.EnableHi));
      serviceBinder.AddMethod(__Method_EnableHiEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply>(serviceImpl.EnableHiEx));
      serviceBinder.AddMethod(__Method_DisableHi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply>(serviceImpl.DisableHi));
      // Deviation, and the WatchDog and Freeze triples after it, reuse the same three-call shape.
      // Each line still creates its own delegate from serviceImpl, so nine kinds mean 27 delegate
      // instances captured at bind time.
      serviceBinder.AddMethod(__Method_EnableDeviation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply>(serviceImpl.EnableDeviation));
      serviceBinder.AddMethod(__Method_EnableDeviationEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply>(serviceImpl.EnableDeviationEx));
      serviceBinder.AddMethod(__Method_DisableDeviation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply>(serviceImpl.DisableDeviation));
      serviceBinder.AddMethod(__Method_EnableWatchDog, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply>(serviceImpl.EnableWatchDog));
      serviceBinder.AddMethod(__Method_EnableWatchDogEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply>(serviceImpl.EnableWatchDogEx));
      serviceBinder.AddMethod(__Method_DisableWatchDog, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply>(serviceImpl.DisableWatchDog));
      serviceBinder.AddMethod(__Method_EnableFreeze, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply>(serviceImpl.EnableFreeze));
      serviceBinder.AddMethod(__Method_EnableFreezeEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply>(serviceImpl.EnableFreezeEx));
      serviceBinder.AddMethod(__Method_DisableFreeze, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply>(serviceImpl.DisableFreeze));
      // BooleanTrue and BooleanFalse each get a full Enable, EnableEx and Disable triple of their
      // own rather than sharing one triple with a flag. That produces six separate calls with six
      // descriptors for the two boolean cases.
      serviceBinder.AddMethod(__Method_EnableBooleanTrue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply>(serviceImpl.EnableBooleanTrue));
      serviceBinder.AddMethod(__Method_EnableBooleanTrueEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply>(serviceImpl.EnableBooleanTrueEx));
      serviceBinder.AddMethod(__Method_DisableBooleanTrue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply>(serviceImpl.DisableBooleanTrue));
      serviceBinder.AddMethod(__Method_EnableBooleanFalse, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply>(serviceImpl.EnableBooleanFalse));
      serviceBinder.AddMethod(__Method_EnableBooleanFalseEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply>(serviceImpl.EnableBooleanFalseEx));
      serviceBinder.AddMethod(__Method_DisableBooleanFalse, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply>(serviceImpl.DisableBooleanFalse));
      // The three GetAll list calls come first, followed by three calls that return counts for the
      // same categories. Lists and counts are fetched in separate calls, and nothing in this
      // binding makes a list and its count refer to the same moment.
      serviceBinder.AddMethod(__Method_GetAllAlarmedTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply>(serviceImpl.GetAllAlarmedTags));
      serviceBinder.AddMethod(__Method_GetAllAcknowledgedTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply>(serviceImpl.GetAllAcknowledgedTags));
      serviceBinder.AddMethod(__Method_GetAllNormalizedTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply>(serviceImpl.GetAllNormalizedTags));
      serviceBinder.AddMethod(__Method_GetAlarmedTagsNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply>(serviceImpl.GetAlarmedTagsNumber));
      serviceBinder.AddMethod(__Method_GetAcknowledgedTagsNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply>(serviceImpl.GetAcknowledgedTagsNumber));
      serviceBinder.AddMethod(__Method_GetNormalizedTagsNumber, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply>(serviceImpl.GetNormalizedTagsNumber));
      // GetTagAlarmStatus and GetTagAlarmsByState are independent unary lookups. Ack, on the next
      // line, is also a single request and single reply, so acknowledging an alarm and then
      // reading its state takes two distinct calls.
      serviceBinder.AddMethod(__Method_GetTagAlarmStatus, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply>(serviceImpl.GetTagAlarmStatus));
      serviceBinder.AddMethod(__Method_GetTagAlarmsByState, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply>(serviceImpl.GetTagAlarmsByState));
      serviceBinder.AddMethod(__Method_Ack, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply>(serviceImpl.Ack));
      // GetAlarmConfig and SetAlarmConfig, and the GetSaveHist and SetSaveHist pair after them,
      // are read and write calls registered side by side. The binder enforces no ordering between
      // a read and a later write, and each call stands alone.
      serviceBinder.AddMethod(__Method_GetAlarmConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply>(serviceImpl.GetAlarmConfig));
      serviceBinder.AddMethod(__Method_SetAlarmConfig, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply>(serviceImpl.SetAlarmConfig));
      serviceBinder.AddMethod(__Method_GetSaveHist, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply>(serviceImpl.GetSaveHist));
      serviceBinder.AddMethod(__Method_SetSaveHist, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply>(serviceImpl.SetSaveHist));
      // GetRowStructTypeFromTagName, IsValidTag and the two GetMTV calls are plain unary lookups.
      // Each one maps a single request message to a single reply message through the
      // implementation method of the same name.
      serviceBinder.AddMethod(__Method_GetRowStructTypeFromTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply>(serviceImpl.GetRowStructTypeFromTagName));
      serviceBinder.AddMethod(__Method_IsValidTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply>(serviceImpl.IsValidTag));
      serviceBinder.AddMethod(__Method_GetMTVColumnsFields, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply>(serviceImpl.GetMTVColumnsFields));
      serviceBinder.AddMethod(__Method_GetMTVRowConfiguration, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply>(serviceImpl.GetMTVRowConfiguration));
      // IsManagerValid, RemoveManager and CanConnect are bound the same way as the tag lookups.
      // The binding does not group manager calls apart from tag calls; every entry goes into the
      // one binder passed in.
      serviceBinder.AddMethod(__Method_IsManagerValid, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply>(serviceImpl.IsManagerValid));
      serviceBinder.AddMethod(__Method_RemoveManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply>(serviceImpl.RemoveManager));
      serviceBinder.AddMethod(__Method_CanConnect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply>(serviceImpl.CanConnect));
      serviceBinder.AddMethod(__Method_GetPropertyFromTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply>(serviceImpl.GetPropertyFromTag));
      // GetPropertiesFromTags, with plural tags, and GetPropertiesFromTag on the next line, with a
      // singular tag, are different calls with different descriptors and message types. Their
      // near-identical names make a mix-up easy to write, but the distinct generic arguments turn
      // it into a compile error.
      serviceBinder.AddMethod(__Method_GetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply>(serviceImpl.GetPropertiesFromTags));
      serviceBinder.AddMethod(__Method_GetPropertiesFromTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply>(serviceImpl.GetPropertiesFromTag));
      // ChangeTagPropertyEx is a separate call from ChangeTagProperty, not an overload of it. The
      // same holds for every Ex name in this list.
      serviceBinder.AddMethod(__Method_ChangeTagProperty, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply>(serviceImpl.ChangeTagProperty));
      serviceBinder.AddMethod(__Method_ChangeTagPropertyEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply>(serviceImpl.ChangeTagPropertyEx));
      serviceBinder.AddMethod(__Method_GetTagValues, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply>(serviceImpl.GetTagValues));
      serviceBinder.AddMethod(__Method_SetValuesToTagProperties, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply>(serviceImpl.SetValuesToTagProperties));
      // This group has two initialize calls, InitializeGetPropertiesFromTags and
      // InitializeGetPropertyFromTags, but only one Read and one Finalize. All four are registered
      // independently. Which initialize a given Read or Finalize continues is decided entirely
      // inside the implementation.
      serviceBinder.AddMethod(__Method_InitializeGetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply>(serviceImpl.InitializeGetPropertiesFromTags));
      serviceBinder.AddMethod(__Method_InitializeGetPropertyFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply>(serviceImpl.InitializeGetPropertyFromTags));
      serviceBinder.AddMethod(__Method_ReadGetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply>(serviceImpl.ReadGetPropertiesFromTags));
      serviceBinder.AddMethod(__Method_FinalizeGetPropertiesFromTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply>(serviceImpl.FinalizeGetPropertiesFromTags));
      serviceBinder.AddMethod(__Method_GetAlarmPropsIndex, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply>(serviceImpl.GetAlarmPropsIndex));
      serviceBinder.AddMethod(__Method_GetTagNameFromScreenTagName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply>(serviceImpl.GetTagNameFromScreenTagName));
      // InitializeDownloadAllTags, ConsumeDownloadAllTags and FinalizeDownloadAllTags follow the
      // same three-step layout, with Consume in the middle position. Each step is a unary call
      // with one reply, so downloading a large tag set needs repeated middle calls rather than one
      // streamed response.
      serviceBinder.AddMethod(__Method_InitializeDownloadAllTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply>(serviceImpl.InitializeDownloadAllTags));
      serviceBinder.AddMethod(__Method_ConsumeDownloadAllTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply>(serviceImpl.ConsumeDownloadAllTags));
      serviceBinder.AddMethod(__Method_FinalizeDownloadAllTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply>(serviceImpl.FinalizeDownloadAllTags));
      serviceBinder.AddMethod(__Method_ChangeTagsNameToValue, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply>(serviceImpl.ChangeTagsNameToValue));
      // Subscribe, SubscribeWithType and Unsubscribe are unary, so a subscription made through
      // them does not open a stream. In this method, only the two handlers registered first can
      // push more than one reply to a client.
      serviceBinder.AddMethod(__Method_Subscribe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply>(serviceImpl.Subscribe));
      serviceBinder.AddMethod(__Method_SubscribeWithType, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply>(serviceImpl.SubscribeWithType));
      serviceBinder.AddMethod(__Method_Unsubscribe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply>(serviceImpl.Unsubscribe));
      serviceBinder.AddMethod(__Method_SetTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply>(serviceImpl.SetTags));
      // DynamicLength, ClearDynamicVector and IsClearDynamicVectorFinalized are separate unary
      // calls. No streaming reply is registered for clears. A client that needs to know whether a
      // clear has finished has only the separate IsClearDynamicVectorFinalized call for that here.
      serviceBinder.AddMethod(__Method_DynamicLength, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply>(serviceImpl.DynamicLength));
      serviceBinder.AddMethod(__Method_ClearDynamicVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply>(serviceImpl.ClearDynamicVector));
      serviceBinder.AddMethod(__Method_IsClearDynamicVectorFinalized, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply>(serviceImpl.IsClearDynamicVectorFinalized));
      // AddTagToDynamicVector and AddTag are distinct calls, and so are RemoveTagFromDynamicVector
      // and RemoveTag two lines down. The interleaved order pairs each vector operation with its
      // plain counterpart for readability, and it has no effect on dispatch.
      serviceBinder.AddMethod(__Method_AddTagToDynamicVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply>(serviceImpl.AddTagToDynamicVector));
      serviceBinder.AddMethod(__Method_AddTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply>(serviceImpl.AddTag));
      serviceBinder.AddMethod(__Method_RemoveTagFromDynamicVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply>(serviceImpl.RemoveTagFromDynamicVector));
      serviceBinder.AddMethod(__Method_RemoveTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply>(serviceImpl.RemoveTag));
      // InitializeFilter, ReadFilter and FinalizeFilter form another initialize, read and finalize
      // group of independent unary calls. Filter state between them is held only by the
      // implementation.
      serviceBinder.AddMethod(__Method_InitializeFilter, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply>(serviceImpl.InitializeFilter));
      serviceBinder.AddMethod(__Method_ReadFilter, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply>(serviceImpl.ReadFilter));
      serviceBinder.AddMethod(__Method_FinalizeFilter, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply>(serviceImpl.FinalizeFilter));
      serviceBinder.AddMethod(__Method_GetChartCategoryTagNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply>(serviceImpl.GetChartCategoryTagNames));
      serviceBinder.AddMethod(__Method_GetChartValuesName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply>(serviceImpl.GetChartValuesName));
      // GetChartValuesName is a single-reply call, while the InitGetChartValuesNameVector,
      // ReadChartValuesNameVector and FinalizeGetChartValuesNameVector group after it returns
      // results across several calls. Both forms are bound side by side with their own message
      // types.
      serviceBinder.AddMethod(__Method_InitGetChartValuesNameVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply>(serviceImpl.InitGetChartValuesNameVector));
      serviceBinder.AddMethod(__Method_ReadChartValuesNameVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply>(serviceImpl.ReadChartValuesNameVector));
      serviceBinder.AddMethod(__Method_FinalizeGetChartValuesNameVector, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply>(serviceImpl.FinalizeGetChartValuesNameVector));
      // StartStopTagSimulation uses one call for both directions. Its request message alone tells
      // the implementation which action to take, because the binding has no separate start and
      // stop entries.
      serviceBinder.AddMethod(__Method_StartStopTagSimulation, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply>(serviceImpl.StartStopTagSimulation));
      serviceBinder.AddMethod(__Method_RemoveTagCommunication, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply>(serviceImpl.RemoveTagCommunication));
      serviceBinder.AddMethod(__Method_RetrieveAllManagersNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply>(serviceImpl.RetrieveAllManagersNames));
      // Six Init, Read and Finalize groups follow, for all tag names, tag names by manager, name
      // and type by manager, dynamic tag names, managers and UDTs. That is 18 unary registrations,
      // none of them linked to the others by this method.
      serviceBinder.AddMethod(__Method_InitRetrieveAllTagsName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply>(serviceImpl.InitRetrieveAllTagsName));
      serviceBinder.AddMethod(__Method_ReadAllTagsName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply>(serviceImpl.ReadAllTagsName));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveAllTagsName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply>(serviceImpl.FinalizeRetrieveAllTagsName));
      serviceBinder.AddMethod(__Method_InitRetrieveTagsNameByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply>(serviceImpl.InitRetrieveTagsNameByManager));
      serviceBinder.AddMethod(__Method_ReadTagsNameByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply>(serviceImpl.ReadTagsNameByManager));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveTagsNameByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply>(serviceImpl.FinalizeRetrieveTagsNameByManager));
      serviceBinder.AddMethod(__Method_InitRetrieveTagsNameTypeByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply>(serviceImpl.InitRetrieveTagsNameTypeByManager));
      serviceBinder.AddMethod(__Method_ReadTagsNameTypeByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply>(serviceImpl.ReadTagsNameTypeByManager));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveTagsNameTypeByManager, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply>(serviceImpl.FinalizeRetrieveTagsNameTypeByManager));
      serviceBinder.AddMethod(__Method_InitRetrieveDynamicTagsNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply>(serviceImpl.InitRetrieveDynamicTagsNames));
      serviceBinder.AddMethod(__Method_ReadDynamicTagsNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply>(serviceImpl.ReadDynamicTagsNames));
      serviceBinder.AddMethod(__Method_FinalizeRetrieveDynamicTagsNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply>(serviceImpl.FinalizeRetrieveDynamicTagsNames));
      serviceBinder.AddMethod(__Method_InitGetManagers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply>(serviceImpl.InitGetManagers));
      serviceBinder.AddMethod(__Method_ReadAllManagers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply>(serviceImpl.ReadAllManagers));
      serviceBinder.AddMethod(__Method_FinalizeGetManagers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply>(serviceImpl.FinalizeGetManagers));
      serviceBinder.AddMethod(__Method_InitGetUDTs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply>(serviceImpl.InitGetUDTs));
      serviceBinder.AddMethod(__Method_ReadAllUDTs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply>(serviceImpl.ReadAllUDTs));
      serviceBinder.AddMethod(__Method_FinalizeGetUDTs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply>(serviceImpl.FinalizeGetUDTs));
      // CreateTagDocument, CreateTag, CreateArray and CreateDynamicTag are four separate creation
      // calls, and DeleteTag serves as the single removal call next to them. Each is bound to its
      // own implementation method.
      serviceBinder.AddMethod(__Method_CreateTagDocument, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply>(serviceImpl.CreateTagDocument));
      serviceBinder.AddMethod(__Method_CreateTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply>(serviceImpl.CreateTag));
      serviceBinder.AddMethod(__Method_CreateArray, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply>(serviceImpl.CreateArray));
      serviceBinder.AddMethod(__Method_CreateDynamicTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply>(serviceImpl.CreateDynamicTag));
      serviceBinder.AddMethod(__Method_DeleteTag, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply>(serviceImpl.DeleteTag));
      // The Info calls, from GetCommunicationInfo to GetSimulationInfo, each return one reply per
      // request. A client that needs several kinds of information about the same tag makes one
      // call for each kind.
      serviceBinder.AddMethod(__Method_GetCommunicationInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply>(serviceImpl.GetCommunicationInfo));
      serviceBinder.AddMethod(__Method_GetHistoryInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply>(serviceImpl.GetHistoryInfo));
      serviceBinder.AddMethod(__Method_GetAlarmHistoryInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply>(serviceImpl.GetAlarmHistoryInfo));
      serviceBinder.AddMethod(__Method_GetAlarmInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply>(serviceImpl.GetAlarmInfo));
      serviceBinder.AddMethod(__Method_GetTriggersInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply>(serviceImpl.GetTriggersInfo));
      serviceBinder.AddMethod(__Method_GetSimulationInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply>(serviceImpl.GetSimulationInfo));
      serviceBinder.AddMethod(__Method_GetListOfTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply>(serviceImpl.GetListOfTags));
      // RegisterClientCallback and UnregisterClientCallback are unary like the rest. Neither of
      // them opens a channel from server to client in this binding.
      serviceBinder.AddMethod(__Method_RegisterClientCallback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply>(serviceImpl.RegisterClientCallback));
      serviceBinder.AddMethod(__Method_UnregisterClientCallback, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply>(serviceImpl.UnregisterClientCallback));
      // GetTagsFromGroup and GetTagsFromGroupId are separate lookups with separate message types.
      // The group management calls that follow (copy, create, delete, add and remove) are each
      // single-reply unary calls.
      serviceBinder.AddMethod(__Method_GetTagsFromGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply>(serviceImpl.GetTagsFromGroup));
      serviceBinder.AddMethod(__Method_GetTagsFromGroupId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply>(serviceImpl.GetTagsFromGroupId));
      serviceBinder.AddMethod(__Method_CopyDataTypes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply>(serviceImpl.CopyDataTypes));
      serviceBinder.AddMethod(__Method_CreateTagsGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply>(serviceImpl.CreateTagsGroup));
      serviceBinder.AddMethod(__Method_DeleteTagsGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply>(serviceImpl.DeleteTagsGroup));
      serviceBinder.AddMethod(__Method_AddTagsToGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply>(serviceImpl.AddTagsToGroup));
      serviceBinder.AddMethod(__Method_RemoveTagsFromGroup, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply>(serviceImpl.RemoveTagsFromGroup));
      // The notification calls come in singular and plural forms: GetNotificationInfo,
      // GetNotificationsInfo, CreateNotification and DeleteNotification. Each has its own
      // descriptor, so the singular and plural reads are routed independently.
      serviceBinder.AddMethod(__Method_GetNotificationInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply>(serviceImpl.GetNotificationInfo));
      serviceBinder.AddMethod(__Method_GetNotificationsInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply>(serviceImpl.GetNotificationsInfo));
      serviceBinder.AddMethod(__Method_CreateNotification, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply>(serviceImpl.CreateNotification));
      serviceBinder.AddMethod(__Method_DeleteNotification, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply>(serviceImpl.DeleteNotification));
      // This is the last of the 149 AddMethod calls. BindService then returns without reporting
      // what it registered. A call that has no line here is never handed to the binder, and this
      // method gives no sign of that.
      serviceBinder.AddMethod(__Method_GetViewerTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply>(serviceImpl.GetViewerTags));
    }

  }
}
#endregion
