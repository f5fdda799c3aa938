/*
 * Builds the gRPC server-side definition for the Tags service by pairing each RPC method
 * descriptor with the handler of the same name on a supplied TagsBase implementation. The
 * Grpc.Core alias declared here is used for every gRPC type in the file, including
 * ServerServiceDefinition and its builder. BindService is the only member shown, and it keeps no
 * state of its own. The definition it returns is normally passed to a Grpc.Core Server's service
 * collection, which then routes each incoming call by its full method name to the bound handler.
 * The order in which methods are added has no effect on dispatch, because lookup is by name.
 */
using grpc = global::Grpc.Core;
namespace GrpcProto.Protos
{
    public abstract partial class Tags
    {
        #region Service
        /// <summary>
        /// The GeneratedCode attribute marks this method as output of grpc_csharp_plugin, so adding
        /// or removing an RPC belongs in the service's .proto definition rather than in this chain.
        /// BindService returns a definition tied to the one serviceImpl instance it is given. Every
        /// call routed through that definition runs on that same object, and the server may
        /// dispatch calls concurrently, so any state the implementation keeps must tolerate
        /// parallel handlers. A null serviceImpl throws NullReferenceException. That happens when
        /// the first method group, serviceImpl.CheckTagsChangedStream, is converted to a delegate,
        /// before anything is registered.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
        public static grpc::ServerServiceDefinition BindService(Tags.TagsBase serviceImpl)
        {
            // Each AddMethod call turns a method group on serviceImpl into a handler delegate. C#
            // overload resolution chooses the matching Grpc.Core overload from the descriptor's
            // type and the handler's signature: unary, client streaming, server streaming or
            // duplex streaming. The builder stores each handler under the descriptor's full method
            // name. Registering two descriptors with the same name makes the builder throw, and a
            // method left out of this chain reaches the server as an unimplemented call.
            // Multi-step groups such as InitializeFilter, ReadFilter and FinalizeFilter, or
            // InitGetUDTs, ReadAllUDTs and FinalizeGetUDTs, are bound here as independent RPCs.
            // Nothing in this binding makes clients call them in sequence, so any required order
            // has to be enforced by the implementation. Build seals the collected handlers into
            // the returned definition.
            return grpc::ServerServiceDefinition.CreateBuilder()
                .AddMethod(__Method_CheckTagsChangedStream, serviceImpl.CheckTagsChangedStream)
                .AddMethod(__Method_CheckCommunicationChangedStream, serviceImpl.CheckCommunicationChangedStream)
                .AddMethod(__Method_IsConnected, serviceImpl.IsConnected)
                .AddMethod(__Method_GetRedundantStatus, serviceImpl.GetRedundantStatus)
                .AddMethod(__Method_ViewPing, serviceImpl.ViewPing)
                .AddMethod(__Method_CheckNumberOfViewers, serviceImpl.CheckNumberOfViewers)
                .AddMethod(__Method_RemoveViewer, serviceImpl.RemoveViewer)
                .AddMethod(__Method_GetFullTagName, serviceImpl.GetFullTagName)
                .AddMethod(__Method_GetPropertyFromName, serviceImpl.GetPropertyFromName)
                .AddMethod(__Method_GetTagType, serviceImpl.GetTagType)
                .AddMethod(__Method_GetTagSize, serviceImpl.GetTagSize)
                .AddMethod(__Method_GetSizePropertyName, serviceImpl.GetSizePropertyName)
                .AddMethod(__Method_GetDynamicSizeProperty, serviceImpl.GetDynamicSizeProperty)
                .AddMethod(__Method_GetTagMembers, serviceImpl.GetTagMembers)
                .AddMethod(__Method_GetManagerNameFromTagName, serviceImpl.GetManagerNameFromTagName)
                .AddMethod(__Method_LoadAllTagsDataWatcher, serviceImpl.LoadAllTagsDataWatcher)
                .AddMethod(__Method_InitializeRetrieveFeederItems, serviceImpl.InitializeRetrieveFeederItems)
                .AddMethod(__Method_ReadFeededItems, serviceImpl.ReadFeededItems)
                .AddMethod(__Method_FinalizeRetrieveFeederItems, serviceImpl.FinalizeRetrieveFeederItems)
                .AddMethod(__Method_EnableLoLo, serviceImpl.EnableLoLo)
                .AddMethod(__Method_EnableLoLoEx, serviceImpl.EnableLoLoEx)
                .AddMethod(__Method_DisableLoLo, serviceImpl.DisableLoLo)
                .AddMethod(__Method_EnableLo, serviceImpl.EnableLo)
                .AddMethod(__Method_EnableLoEx, serviceImpl.EnableLoEx)
                .AddMethod(__Method_DisableLo, serviceImpl.DisableLo)
                .AddMethod(__Method_EnableHiHi, serviceImpl.EnableHiHi)
                .AddMethod(__Method_EnableHiHiEx, serviceImpl.EnableHiHiEx)
                .AddMethod(__Method_DisableHiHi, serviceImpl.DisableHiHi)
                .AddMethod(__Method_EnableHi, serviceImpl.EnableHi)
                .AddMethod(__Method_EnableHiEx, serviceImpl.EnableHiEx)
                .AddMethod(__Method_DisableHi, serviceImpl.DisableHi)
                .AddMethod(__Method_EnableDeviation, serviceImpl.EnableDeviation)
                .AddMethod(__Method_EnableDeviationEx, serviceImpl.EnableDeviationEx)
                .AddMethod(__Method_DisableDeviation, serviceImpl.DisableDeviation)
                .AddMethod(__Method_EnableWatchDog, serviceImpl.EnableWatchDog)
                .AddMethod(__Method_EnableWatchDogEx, serviceImpl.EnableWatchDogEx)
                .AddMethod(__Method_DisableWatchDog, serviceImpl.DisableWatchDog)
                .AddMethod(__Method_EnableFreeze, serviceImpl.EnableFreeze)
                .AddMethod(__Method_EnableFreezeEx, serviceImpl.EnableFreezeEx)
                .AddMethod(__Method_DisableFreeze, serviceImpl.DisableFreeze)
                .AddMethod(__Method_EnableBooleanTrue, serviceImpl.EnableBooleanTrue)
                .AddMethod(__Method_EnableBooleanTrueEx, serviceImpl.EnableBooleanTrueEx)
                .AddMethod(__Method_DisableBooleanTrue, serviceImpl.DisableBooleanTrue)
                .AddMethod(__Method_EnableBooleanFalse, serviceImpl.EnableBooleanFalse)
                .AddMethod(__Method_EnableBooleanFalseEx, serviceImpl.EnableBooleanFalseEx)
                .AddMethod(__Method_DisableBooleanFalse, serviceImpl.DisableBooleanFalse)
                .AddMethod(__Method_GetAllAlarmedTags, serviceImpl.GetAllAlarmedTags)
                .AddMethod(__Method_GetAllAcknowledgedTags, serviceImpl.GetAllAcknowledgedTags)
                .AddMethod(__Method_GetAllNormalizedTags, serviceImpl.GetAllNormalizedTags)
                .AddMethod(__Method_GetAlarmedTagsNumber, serviceImpl.GetAlarmedTagsNumber)
                .AddMethod(__Method_GetAcknowledgedTagsNumber, serviceImpl.GetAcknowledgedTagsNumber)
                .AddMethod(__Method_GetNormalizedTagsNumber, serviceImpl.GetNormalizedTagsNumber)
                .AddMethod(__Method_GetTagAlarmStatus, serviceImpl.GetTagAlarmStatus)
                .AddMethod(__Method_GetTagAlarmsByState, serviceImpl.GetTagAlarmsByState)
                .AddMethod(__Method_Ack, serviceImpl.Ack)
                .AddMethod(__Method_GetAlarmConfig, serviceImpl.GetAlarmConfig)
                .AddMethod(__Method_SetAlarmConfig, serviceImpl.SetAlarmConfig)
                .AddMethod(__Method_GetSaveHist, serviceImpl.GetSaveHist)
                .AddMethod(__Method_SetSaveHist, serviceImpl.SetSaveHist)
                .AddMethod(__Method_GetRowStructTypeFromTagName, serviceImpl.GetRowStructTypeFromTagName)
                .AddMethod(__Method_IsValidTag, serviceImpl.IsValidTag)
                .AddMethod(__Method_GetMTVColumnsFields, serviceImpl.GetMTVColumnsFields)
                .AddMethod(__Method_GetMTVRowConfiguration, serviceImpl.GetMTVRowConfiguration)
                .AddMethod(__Method_IsManagerValid, serviceImpl.IsManagerValid)
                .AddMethod(__Method_RemoveManager, serviceImpl.RemoveManager)
                .AddMethod(__Method_CanConnect, serviceImpl.CanConnect)
                .AddMethod(__Method_GetPropertyFromTag, serviceImpl.GetPropertyFromTag)
                .AddMethod(__Method_GetPropertiesFromTags, serviceImpl.GetPropertiesFromTags)
                .AddMethod(__Method_GetPropertiesFromTag, serviceImpl.GetPropertiesFromTag)
                .AddMethod(__Method_ChangeTagProperty, serviceImpl.ChangeTagProperty)
                .AddMethod(__Method_ChangeTagPropertyEx, serviceImpl.ChangeTagPropertyEx)
                .AddMethod(__Method_GetTagValues, serviceImpl.GetTagValues)
                .AddMethod(__Method_SetValuesToTagProperties, serviceImpl.SetValuesToTagProperties)
                .AddMethod(__Method_InitializeGetPropertiesFromTags, serviceImpl.InitializeGetPropertiesFromTags)
                .AddMethod(__Method_InitializeGetPropertyFromTags, serviceImpl.InitializeGetPropertyFromTags)
                .AddMethod(__Method_ReadGetPropertiesFromTags, serviceImpl.ReadGetPropertiesFromTags)
                .AddMethod(__Method_FinalizeGetPropertiesFromTags, serviceImpl.FinalizeGetPropertiesFromTags)
                .AddMethod(__Method_GetAlarmPropsIndex, serviceImpl.GetAlarmPropsIndex)
                .AddMethod(__Method_GetTagNameFromScreenTagName, serviceImpl.GetTagNameFromScreenTagName)
                .AddMethod(__Method_InitializeDownloadAllTags, serviceImpl.InitializeDownloadAllTags)
                .AddMethod(__Method_ConsumeDownloadAllTags, serviceImpl.ConsumeDownloadAllTags)
                .AddMethod(__Method_FinalizeDownloadAllTags, serviceImpl.FinalizeDownloadAllTags)
                .AddMethod(__Method_ChangeTagsNameToValue, serviceImpl.ChangeTagsNameToValue)
                .AddMethod(__Method_Subscribe, serviceImpl.Subscribe)
                .AddMethod(__Method_SubscribeWithType, serviceImpl.SubscribeWithType)
                .AddMethod(__Method_Unsubscribe, serviceImpl.Unsubscribe)
                .AddMethod(__Method_SetTags, serviceImpl.SetTags)
                .AddMethod(__Method_DynamicLength, serviceImpl.DynamicLength)
                .AddMethod(__Method_ClearDynamicVector, serviceImpl.ClearDynamicVector)
                .AddMethod(__Method_IsClearDynamicVectorFinalized, serviceImpl.IsClearDynamicVectorFinalized)
                .AddMethod(__Method_AddTagToDynamicVector, serviceImpl.AddTagToDynamicVector)
                .AddMethod(__Method_AddTag, serviceImpl.AddTag)
                .AddMethod(__Method_RemoveTagFromDynamicVector, serviceImpl.RemoveTagFromDynamicVector)
                .AddMethod(__Method_RemoveTag, serviceImpl.RemoveTag)
                .AddMethod(__Method_InitializeFilter, serviceImpl.InitializeFilter)
                .AddMethod(__Method_ReadFilter, serviceImpl.ReadFilter)
                .AddMethod(__Method_FinalizeFilter, serviceImpl.FinalizeFilter)
                .AddMethod(__Method_GetChartCategoryTagNames, serviceImpl.GetChartCategoryTagNames)
                .AddMethod(__Method_GetChartValuesName, serviceImpl.GetChartValuesName)
                .AddMethod(__Method_InitGetChartValuesNameVector, serviceImpl.InitGetChartValuesNameVector)
                .AddMethod(__Method_ReadChartValuesNameVector, serviceImpl.ReadChartValuesNameVector)
                .AddMethod(__Method_FinalizeGetChartValuesNameVector, serviceImpl.FinalizeGetChartValuesNameVector)
                .AddMethod(__Method_StartStopTagSimulation, serviceImpl.StartStopTagSimulation)
                .AddMethod(__Method_RemoveTagCommunication, serviceImpl.RemoveTagCommunication)
                .AddMethod(__Method_RetrieveAllManagersNames, serviceImpl.RetrieveAllManagersNames)
                .AddMethod(__Method_InitRetrieveAllTagsName, serviceImpl.InitRetrieveAllTagsName)
                .AddMethod(__Method_ReadAllTagsName, serviceImpl.ReadAllTagsName)
                .AddMethod(__Method_FinalizeRetrieveAllTagsName, serviceImpl.FinalizeRetrieveAllTagsName)
                .AddMethod(__Method_InitRetrieveTagsNameByManager, serviceImpl.InitRetrieveTagsNameByManager)
                .AddMethod(__Method_ReadTagsNameByManager, serviceImpl.ReadTagsNameByManager)
                .AddMethod(__Method_FinalizeRetrieveTagsNameByManager, serviceImpl.FinalizeRetrieveTagsNameByManager)
                .AddMethod(__Method_InitRetrieveTagsNameTypeByManager, serviceImpl.InitRetrieveTagsNameTypeByManager)
                .AddMethod(__Method_ReadTagsNameTypeByManager, serviceImpl.ReadTagsNameTypeByManager)
                .AddMethod(__Method_FinalizeRetrieveTagsNameTypeByManager, serviceImpl.FinalizeRetrieveTagsNameTypeByManager)
                .AddMethod(__Method_InitRetrieveDynamicTagsNames, serviceImpl.InitRetrieveDynamicTagsNames)
                .AddMethod(__Method_ReadDynamicTagsNames, serviceImpl.ReadDynamicTagsNames)
                .AddMethod(__Method_FinalizeRetrieveDynamicTagsNames, serviceImpl.FinalizeRetrieveDynamicTagsNames)
                .AddMethod(__Method_InitGetManagers, serviceImpl.InitGetManagers)
                .AddMethod(__Method_ReadAllManagers, serviceImpl.ReadAllManagers)
                .AddMethod(__Method_FinalizeGetManagers, serviceImpl.FinalizeGetManagers)
                .AddMethod(__Method_InitGetUDTs, serviceImpl.InitGetUDTs)
                .AddMethod(__Method_ReadAllUDTs, serviceImpl.ReadAllUDTs)
                .AddMethod(__Method_FinalizeGetUDTs, serviceImpl.FinalizeGetUDTs)
                .AddMethod(__Method_CreateTagDocument, serviceImpl.CreateTagDocument)
                .AddMethod(__Method_CreateTag, serviceImpl.CreateTag)
                .AddMethod(__Method_CreateArray, serviceImpl.CreateArray)
                .AddMethod(__Method_CreateDynamicTag, serviceImpl.CreateDynamicTag)
                .AddMethod(__Method_DeleteTag, serviceImpl.DeleteTag)
                .AddMethod(__Method_GetCommunicationInfo, serviceImpl.GetCommunicationInfo)
                .AddMethod(__Method_GetHistoryInfo, serviceImpl.GetHistoryInfo)
                .AddMethod(__Method_GetAlarmHistoryInfo, serviceImpl.GetAlarmHistoryInfo)
                .AddMethod(__Method_GetAlarmInfo, serviceImpl.GetAlarmInfo)
                .AddMethod(__Method_GetTriggersInfo, serviceImpl.GetTriggersInfo)
                .AddMethod(__Method_GetSimulationInfo, serviceImpl.GetSimulationInfo)
                .AddMethod(__Method_GetListOfTags, serviceImpl.GetListOfTags)
                .AddMethod(__Method_RegisterClientCallback, serviceImpl.RegisterClientCallback)
                .AddMethod(__Method_UnregisterClientCallback, serviceImpl.UnregisterClientCallback)
                .AddMethod(__Method_GetTagsFromGroup, serviceImpl.GetTagsFromGroup)
                .AddMethod(__Method_GetTagsFromGroupId, serviceImpl.GetTagsFromGroupId)
                .AddMethod(__Method_CopyDataTypes, serviceImpl.CopyDataTypes)
                .AddMethod(__Method_CreateTagsGroup, serviceImpl.CreateTagsGroup)
                .AddMethod(__Method_DeleteTagsGroup, serviceImpl.DeleteTagsGroup)
                .AddMethod(__Method_AddTagsToGroup, serviceImpl.AddTagsToGroup)
                .AddMethod(__Method_RemoveTagsFromGroup, serviceImpl.RemoveTagsFromGroup)
                .AddMethod(__Method_GetNotificationInfo, serviceImpl.GetNotificationInfo)
                .AddMethod(__Method_GetNotificationsInfo, serviceImpl.GetNotificationsInfo)
                .AddMethod(__Method_CreateNotification, serviceImpl.CreateNotification)
                .AddMethod(__Method_DeleteNotification, serviceImpl.DeleteNotification)
                .AddMethod(__Method_GetViewerTags, serviceImpl.GetViewerTags).Build();
        }

        #endregion

    }
}
