#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  /// <summary>The Tags service definition.</summary>
  public abstract partial class Tags
  {
    static readonly string __ServiceName = Descriptor.FullName;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckTagsChangedStreamRequest> __Marshaller_CheckTagsChangedStreamRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CheckTagsChangedStreamRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckTagsChangedStreamReply> __Marshaller_CheckTagsChangedStreamReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CheckTagsChangedStreamReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest> __Marshaller_CheckCommunicationChangedStreamRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> __Marshaller_CheckCommunicationChangedStreamReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CheckCommunicationChangedStreamReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsConnectedRequest> __Marshaller_IsConnectedRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsConnectedRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsConnectedReply> __Marshaller_IsConnectedReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsConnectedReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundantStatusRequest> __Marshaller_GetRedundantStatusRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRedundantStatusRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRedundantStatusReply> __Marshaller_GetRedundantStatusReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRedundantStatusReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ViewPingRequest> __Marshaller_ViewPingRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ViewPingRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ViewPingReply> __Marshaller_ViewPingReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ViewPingReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckNumberOfViewersRequest> __Marshaller_CheckNumberOfViewersRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CheckNumberOfViewersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckNumberOfViewersReply> __Marshaller_CheckNumberOfViewersReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CheckNumberOfViewersReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveViewerRequest> __Marshaller_RemoveViewerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveViewerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveViewerReply> __Marshaller_RemoveViewerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveViewerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFullTagNameRequest> __Marshaller_GetFullTagNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetFullTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFullTagNameReply> __Marshaller_GetFullTagNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetFullTagNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromNameRequest> __Marshaller_GetPropertyFromNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertyFromNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromNameReply> __Marshaller_GetPropertyFromNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertyFromNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagTypeRequest> __Marshaller_GetTagTypeRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagTypeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagTypeReply> __Marshaller_GetTagTypeReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagTypeReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagSizeRequest> __Marshaller_GetTagSizeRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagSizeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagSizeReply> __Marshaller_GetTagSizeReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagSizeReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSizePropertyNameRequest> __Marshaller_GetSizePropertyNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetSizePropertyNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSizePropertyNameReply> __Marshaller_GetSizePropertyNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetSizePropertyNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDynamicSizePropertyRequest> __Marshaller_GetDynamicSizePropertyRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetDynamicSizePropertyRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDynamicSizePropertyReply> __Marshaller_GetDynamicSizePropertyReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetDynamicSizePropertyReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagMembersRequest> __Marshaller_GetTagMembersRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagMembersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagMembersReply> __Marshaller_GetTagMembersReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagMembersReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest> __Marshaller_GetManagerNameFromTagNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetManagerNameFromTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetManagerNameFromTagNameReply> __Marshaller_GetManagerNameFromTagNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetManagerNameFromTagNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest> __Marshaller_LoadAllTagsDataWatcherRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Marshaller_LoadAllTagsDataWatcherReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.LoadAllTagsDataWatcherReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest> __Marshaller_InitializeRetrieveFeederItemsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply> __Marshaller_InitializeRetrieveFeederItemsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFeededItemsRequest> __Marshaller_ReadFeededItemsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadFeededItemsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFeededItemsReply> __Marshaller_ReadFeededItemsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadFeededItemsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest> __Marshaller_FinalizeRetrieveFeederItemsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply> __Marshaller_FinalizeRetrieveFeederItemsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoRequest> __Marshaller_EnableLoLoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoReply> __Marshaller_EnableLoLoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoLoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoExRequest> __Marshaller_EnableLoLoExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoLoExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoLoExReply> __Marshaller_EnableLoLoExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoLoExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoLoRequest> __Marshaller_DisableLoLoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableLoLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoLoReply> __Marshaller_DisableLoLoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableLoLoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoRequest> __Marshaller_EnableLoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoReply> __Marshaller_EnableLoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoExRequest> __Marshaller_EnableLoExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableLoExReply> __Marshaller_EnableLoExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableLoExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoRequest> __Marshaller_DisableLoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableLoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableLoReply> __Marshaller_DisableLoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableLoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiRequest> __Marshaller_EnableHiHiRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiReply> __Marshaller_EnableHiHiReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiHiReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiExRequest> __Marshaller_EnableHiHiExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiHiExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiHiExReply> __Marshaller_EnableHiHiExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiHiExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiHiRequest> __Marshaller_DisableHiHiRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableHiHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiHiReply> __Marshaller_DisableHiHiReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableHiHiReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiRequest> __Marshaller_EnableHiRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiReply> __Marshaller_EnableHiReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiExRequest> __Marshaller_EnableHiExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableHiExReply> __Marshaller_EnableHiExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableHiExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiRequest> __Marshaller_DisableHiRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableHiRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableHiReply> __Marshaller_DisableHiReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableHiReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationRequest> __Marshaller_EnableDeviationRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableDeviationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationReply> __Marshaller_EnableDeviationReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableDeviationReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationExRequest> __Marshaller_EnableDeviationExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableDeviationExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableDeviationExReply> __Marshaller_EnableDeviationExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableDeviationExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableDeviationRequest> __Marshaller_DisableDeviationRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableDeviationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableDeviationReply> __Marshaller_DisableDeviationReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableDeviationReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogRequest> __Marshaller_EnableWatchDogRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableWatchDogRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogReply> __Marshaller_EnableWatchDogReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableWatchDogReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogExRequest> __Marshaller_EnableWatchDogExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableWatchDogExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableWatchDogExReply> __Marshaller_EnableWatchDogExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableWatchDogExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableWatchDogRequest> __Marshaller_DisableWatchDogRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableWatchDogRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableWatchDogReply> __Marshaller_DisableWatchDogReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableWatchDogReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeRequest> __Marshaller_EnableFreezeRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableFreezeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeReply> __Marshaller_EnableFreezeReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableFreezeReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeExRequest> __Marshaller_EnableFreezeExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableFreezeExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableFreezeExReply> __Marshaller_EnableFreezeExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableFreezeExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableFreezeRequest> __Marshaller_DisableFreezeRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableFreezeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableFreezeReply> __Marshaller_DisableFreezeReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableFreezeReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueRequest> __Marshaller_EnableBooleanTrueRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanTrueRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueReply> __Marshaller_EnableBooleanTrueReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanTrueReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueExRequest> __Marshaller_EnableBooleanTrueExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanTrueExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanTrueExReply> __Marshaller_EnableBooleanTrueExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanTrueExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanTrueRequest> __Marshaller_DisableBooleanTrueRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableBooleanTrueRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanTrueReply> __Marshaller_DisableBooleanTrueReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableBooleanTrueReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseRequest> __Marshaller_EnableBooleanFalseRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanFalseRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseReply> __Marshaller_EnableBooleanFalseReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanFalseReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseExRequest> __Marshaller_EnableBooleanFalseExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanFalseExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.EnableBooleanFalseExReply> __Marshaller_EnableBooleanFalseExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.EnableBooleanFalseExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanFalseRequest> __Marshaller_DisableBooleanFalseRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableBooleanFalseRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DisableBooleanFalseReply> __Marshaller_DisableBooleanFalseReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DisableBooleanFalseReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAlarmedTagsRequest> __Marshaller_GetAllAlarmedTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAllAlarmedTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAlarmedTagsReply> __Marshaller_GetAllAlarmedTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAllAlarmedTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest> __Marshaller_GetAllAcknowledgedTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> __Marshaller_GetAllAcknowledgedTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAllAcknowledgedTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllNormalizedTagsRequest> __Marshaller_GetAllNormalizedTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAllNormalizedTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAllNormalizedTagsReply> __Marshaller_GetAllNormalizedTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAllNormalizedTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest> __Marshaller_GetAlarmedTagsNumberRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmedTagsNumberRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmedTagsNumberReply> __Marshaller_GetAlarmedTagsNumberReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmedTagsNumberReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest> __Marshaller_GetAcknowledgedTagsNumberRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> __Marshaller_GetAcknowledgedTagsNumberReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest> __Marshaller_GetNormalizedTagsNumberRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetNormalizedTagsNumberRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNormalizedTagsNumberReply> __Marshaller_GetNormalizedTagsNumberReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetNormalizedTagsNumberReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmStatusRequest> __Marshaller_GetTagAlarmStatusRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagAlarmStatusRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmStatusReply> __Marshaller_GetTagAlarmStatusReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagAlarmStatusReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmsByStateRequest> __Marshaller_GetTagAlarmsByStateRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagAlarmsByStateRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagAlarmsByStateReply> __Marshaller_GetTagAlarmsByStateReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagAlarmsByStateReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AckRequest> __Marshaller_AckRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AckRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AckReply> __Marshaller_AckReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AckReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigRequest> __Marshaller_GetAlarmConfigRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmConfigRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmConfigReply> __Marshaller_GetAlarmConfigReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmConfigReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmConfigRequest> __Marshaller_SetAlarmConfigRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetAlarmConfigRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetAlarmConfigReply> __Marshaller_SetAlarmConfigReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetAlarmConfigReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSaveHistRequest> __Marshaller_GetSaveHistRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetSaveHistRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSaveHistReply> __Marshaller_GetSaveHistReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetSaveHistReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetSaveHistRequest> __Marshaller_SetSaveHistRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetSaveHistRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetSaveHistReply> __Marshaller_SetSaveHistReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetSaveHistReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest> __Marshaller_GetRowStructTypeFromTagNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply> __Marshaller_GetRowStructTypeFromTagNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagRequest> __Marshaller_IsValidTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsValidTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsValidTagReply> __Marshaller_IsValidTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsValidTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest> __Marshaller_GetMTVColumnsFieldsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetMTVColumnsFieldsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVColumnsFieldsReply> __Marshaller_GetMTVColumnsFieldsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetMTVColumnsFieldsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVRowConfigurationRequest> __Marshaller_GetMTVRowConfigurationRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetMTVRowConfigurationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetMTVRowConfigurationReply> __Marshaller_GetMTVRowConfigurationReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetMTVRowConfigurationReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsManagerValidRequest> __Marshaller_IsManagerValidRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsManagerValidRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsManagerValidReply> __Marshaller_IsManagerValidReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsManagerValidReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveManagerRequest> __Marshaller_RemoveManagerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveManagerReply> __Marshaller_RemoveManagerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveManagerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CanConnectRequest> __Marshaller_CanConnectRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CanConnectRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CanConnectReply> __Marshaller_CanConnectReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CanConnectReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromTagRequest> __Marshaller_GetPropertyFromTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertyFromTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertyFromTagReply> __Marshaller_GetPropertyFromTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertyFromTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagsRequest> __Marshaller_GetPropertiesFromTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagsReply> __Marshaller_GetPropertiesFromTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertiesFromTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagRequest> __Marshaller_GetPropertiesFromTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertiesFromTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetPropertiesFromTagReply> __Marshaller_GetPropertiesFromTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetPropertiesFromTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyRequest> __Marshaller_ChangeTagPropertyRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ChangeTagPropertyRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyReply> __Marshaller_ChangeTagPropertyReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ChangeTagPropertyReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyExRequest> __Marshaller_ChangeTagPropertyExRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ChangeTagPropertyExRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagPropertyExReply> __Marshaller_ChangeTagPropertyExReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ChangeTagPropertyExReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagValuesRequest> __Marshaller_GetTagValuesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagValuesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagValuesReply> __Marshaller_GetTagValuesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagValuesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest> __Marshaller_SetValuesToTagPropertiesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetValuesToTagPropertiesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetValuesToTagPropertiesReply> __Marshaller_SetValuesToTagPropertiesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetValuesToTagPropertiesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest> __Marshaller_InitializeGetPropertiesFromTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> __Marshaller_InitializeGetPropertiesFromTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest> __Marshaller_InitializeGetPropertyFromTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> __Marshaller_InitializeGetPropertyFromTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest> __Marshaller_ReadGetPropertiesFromTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> __Marshaller_ReadGetPropertiesFromTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest> __Marshaller_FinalizeGetPropertiesFromTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> __Marshaller_FinalizeGetPropertiesFromTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexRequest> __Marshaller_GetAlarmPropsIndexRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmPropsIndexRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmPropsIndexReply> __Marshaller_GetAlarmPropsIndexReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmPropsIndexReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest> __Marshaller_GetTagNameFromScreenTagNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> __Marshaller_GetTagNameFromScreenTagNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest> __Marshaller_InitializeDownloadAllTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeDownloadAllTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadAllTagsReply> __Marshaller_InitializeDownloadAllTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeDownloadAllTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest> __Marshaller_ConsumeDownloadAllTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> __Marshaller_ConsumeDownloadAllTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ConsumeDownloadAllTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest> __Marshaller_FinalizeDownloadAllTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> __Marshaller_FinalizeDownloadAllTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeDownloadAllTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueRequest> __Marshaller_ChangeTagsNameToValueRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ChangeTagsNameToValueRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ChangeTagsNameToValueReply> __Marshaller_ChangeTagsNameToValueReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ChangeTagsNameToValueReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeRequest> __Marshaller_SubscribeRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SubscribeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeReply> __Marshaller_SubscribeReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SubscribeReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeRequest> __Marshaller_SubscribeWithTypeRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SubscribeWithTypeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SubscribeWithTypeReply> __Marshaller_SubscribeWithTypeReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SubscribeWithTypeReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeRequest> __Marshaller_UnsubscribeRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UnsubscribeRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnsubscribeReply> __Marshaller_UnsubscribeReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UnsubscribeReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsRequest> __Marshaller_SetTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SetTagsReply> __Marshaller_SetTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.SetTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthRequest> __Marshaller_DynamicLengthRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DynamicLengthRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DynamicLengthReply> __Marshaller_DynamicLengthReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DynamicLengthReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorRequest> __Marshaller_ClearDynamicVectorRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ClearDynamicVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ClearDynamicVectorReply> __Marshaller_ClearDynamicVectorReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ClearDynamicVectorReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest> __Marshaller_IsClearDynamicVectorFinalizedRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply> __Marshaller_IsClearDynamicVectorFinalizedReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorRequest> __Marshaller_AddTagToDynamicVectorRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddTagToDynamicVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagToDynamicVectorReply> __Marshaller_AddTagToDynamicVectorReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddTagToDynamicVectorReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagRequest> __Marshaller_AddTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagReply> __Marshaller_AddTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest> __Marshaller_RemoveTagFromDynamicVectorRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply> __Marshaller_RemoveTagFromDynamicVectorReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagRequest> __Marshaller_RemoveTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagReply> __Marshaller_RemoveTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterRequest> __Marshaller_InitializeFilterRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeFilterRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeFilterReply> __Marshaller_InitializeFilterReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitializeFilterReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterRequest> __Marshaller_ReadFilterRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadFilterRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadFilterReply> __Marshaller_ReadFilterReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadFilterReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterRequest> __Marshaller_FinalizeFilterRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeFilterRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeFilterReply> __Marshaller_FinalizeFilterReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeFilterReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest> __Marshaller_GetChartCategoryTagNamesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetChartCategoryTagNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartCategoryTagNamesReply> __Marshaller_GetChartCategoryTagNamesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetChartCategoryTagNamesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameRequest> __Marshaller_GetChartValuesNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetChartValuesNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetChartValuesNameReply> __Marshaller_GetChartValuesNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetChartValuesNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest> __Marshaller_InitGetChartValuesNameVectorRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> __Marshaller_InitGetChartValuesNameVectorReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitGetChartValuesNameVectorReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest> __Marshaller_ReadChartValuesNameVectorRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadChartValuesNameVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadChartValuesNameVectorReply> __Marshaller_ReadChartValuesNameVectorReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadChartValuesNameVectorReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest> __Marshaller_FinalizeGetChartValuesNameVectorRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> __Marshaller_FinalizeGetChartValuesNameVectorReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationRequest> __Marshaller_StartStopTagSimulationRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.StartStopTagSimulationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.StartStopTagSimulationReply> __Marshaller_StartStopTagSimulationReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.StartStopTagSimulationReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationRequest> __Marshaller_RemoveTagCommunicationRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagCommunicationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagCommunicationReply> __Marshaller_RemoveTagCommunicationReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagCommunicationReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest> __Marshaller_RetrieveAllManagersNamesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RetrieveAllManagersNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RetrieveAllManagersNamesReply> __Marshaller_RetrieveAllManagersNamesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RetrieveAllManagersNamesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest> __Marshaller_InitRetrieveAllTagsNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> __Marshaller_InitRetrieveAllTagsNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveAllTagsNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameRequest> __Marshaller_ReadAllTagsNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadAllTagsNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllTagsNameReply> __Marshaller_ReadAllTagsNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadAllTagsNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest> __Marshaller_FinalizeRetrieveAllTagsNameRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> __Marshaller_FinalizeRetrieveAllTagsNameReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest> __Marshaller_InitRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> __Marshaller_InitRetrieveTagsNameByManagerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerRequest> __Marshaller_ReadTagsNameByManagerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadTagsNameByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameByManagerReply> __Marshaller_ReadTagsNameByManagerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadTagsNameByManagerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest> __Marshaller_FinalizeRetrieveTagsNameByManagerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Marshaller_FinalizeRetrieveTagsNameByManagerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest> __Marshaller_InitRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> __Marshaller_InitRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest> __Marshaller_ReadTagsNameTypeByManagerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> __Marshaller_ReadTagsNameTypeByManagerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest> __Marshaller_FinalizeRetrieveTagsNameTypeByManagerRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> __Marshaller_FinalizeRetrieveTagsNameTypeByManagerReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest> __Marshaller_InitRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> __Marshaller_InitRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest> __Marshaller_ReadDynamicTagsNamesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadDynamicTagsNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDynamicTagsNamesReply> __Marshaller_ReadDynamicTagsNamesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadDynamicTagsNamesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest> __Marshaller_FinalizeRetrieveDynamicTagsNamesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> __Marshaller_FinalizeRetrieveDynamicTagsNamesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersRequest> __Marshaller_InitGetManagersRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitGetManagersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetManagersReply> __Marshaller_InitGetManagersReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitGetManagersReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersRequest> __Marshaller_ReadAllManagersRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadAllManagersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllManagersReply> __Marshaller_ReadAllManagersReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadAllManagersReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersRequest> __Marshaller_FinalizeGetManagersRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetManagersRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetManagersReply> __Marshaller_FinalizeGetManagersReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetManagersReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsRequest> __Marshaller_InitGetUDTsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitGetUDTsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitGetUDTsReply> __Marshaller_InitGetUDTsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.InitGetUDTsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsRequest> __Marshaller_ReadAllUDTsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadAllUDTsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadAllUDTsReply> __Marshaller_ReadAllUDTsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.ReadAllUDTsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsRequest> __Marshaller_FinalizeGetUDTsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetUDTsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeGetUDTsReply> __Marshaller_FinalizeGetUDTsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.FinalizeGetUDTsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentRequest> __Marshaller_CreateTagDocumentRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateTagDocumentRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagDocumentReply> __Marshaller_CreateTagDocumentReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateTagDocumentReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagRequest> __Marshaller_CreateTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagReply> __Marshaller_CreateTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayRequest> __Marshaller_CreateArrayRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateArrayRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateArrayReply> __Marshaller_CreateArrayReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateArrayReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagRequest> __Marshaller_CreateDynamicTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateDynamicTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDynamicTagReply> __Marshaller_CreateDynamicTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateDynamicTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagRequest> __Marshaller_DeleteTagRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DeleteTagRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagReply> __Marshaller_DeleteTagReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DeleteTagReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoRequest> __Marshaller_GetCommunicationInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetCommunicationInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetCommunicationInfoReply> __Marshaller_GetCommunicationInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetCommunicationInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoRequest> __Marshaller_GetHistoryInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetHistoryInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetHistoryInfoReply> __Marshaller_GetHistoryInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetHistoryInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest> __Marshaller_GetAlarmHistoryInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmHistoryInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Marshaller_GetAlarmHistoryInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmHistoryInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoRequest> __Marshaller_GetAlarmInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetAlarmInfoReply> __Marshaller_GetAlarmInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetAlarmInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoRequest> __Marshaller_GetTriggersInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTriggersInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTriggersInfoReply> __Marshaller_GetTriggersInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTriggersInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoRequest> __Marshaller_GetSimulationInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetSimulationInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetSimulationInfoReply> __Marshaller_GetSimulationInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetSimulationInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsRequest> __Marshaller_GetListOfTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetListOfTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetListOfTagsReply> __Marshaller_GetListOfTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetListOfTagsReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackRequest> __Marshaller_RegisterClientCallbackRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RegisterClientCallbackRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RegisterClientCallbackReply> __Marshaller_RegisterClientCallbackReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RegisterClientCallbackReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackRequest> __Marshaller_UnregisterClientCallbackRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UnregisterClientCallbackRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.UnregisterClientCallbackReply> __Marshaller_UnregisterClientCallbackReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.UnregisterClientCallbackReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupRequest> __Marshaller_GetTagsFromGroupRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagsFromGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupReply> __Marshaller_GetTagsFromGroupReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagsFromGroupReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdRequest> __Marshaller_GetTagsFromGroupIdRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagsFromGroupIdRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Marshaller_GetTagsFromGroupIdReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetTagsFromGroupIdReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesRequest> __Marshaller_CopyDataTypesRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CopyDataTypesRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CopyDataTypesReply> __Marshaller_CopyDataTypesReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CopyDataTypesReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupRequest> __Marshaller_CreateTagsGroupRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateTagsGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTagsGroupReply> __Marshaller_CreateTagsGroupReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateTagsGroupReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupRequest> __Marshaller_DeleteTagsGroupRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DeleteTagsGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteTagsGroupReply> __Marshaller_DeleteTagsGroupReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DeleteTagsGroupReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupRequest> __Marshaller_AddTagsToGroupRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddTagsToGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AddTagsToGroupReply> __Marshaller_AddTagsToGroupReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.AddTagsToGroupReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupRequest> __Marshaller_RemoveTagsFromGroupRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagsFromGroupRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Marshaller_RemoveTagsFromGroupReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.RemoveTagsFromGroupReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoRequest> __Marshaller_GetNotificationInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetNotificationInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationInfoReply> __Marshaller_GetNotificationInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetNotificationInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoRequest> __Marshaller_GetNotificationsInfoRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetNotificationsInfoRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetNotificationsInfoReply> __Marshaller_GetNotificationsInfoReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetNotificationsInfoReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationRequest> __Marshaller_CreateNotificationRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateNotificationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateNotificationReply> __Marshaller_CreateNotificationReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.CreateNotificationReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationRequest> __Marshaller_DeleteNotificationRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DeleteNotificationRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DeleteNotificationReply> __Marshaller_DeleteNotificationReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.DeleteNotificationReply.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsRequest> __Marshaller_GetViewerTagsRequest = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetViewerTagsRequest.Parser.ParseFrom);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetViewerTagsReply> __Marshaller_GetViewerTagsReply = grpc::Marshallers.Create((arg) => pb::MessageExtensions.ToByteArray(arg), global::GrpcProto.Protos.GetViewerTagsReply.Parser.ParseFrom);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply> __Method_CheckTagsChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckTagsChangedStreamRequest, global::GrpcProto.Protos.CheckTagsChangedStreamReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CheckTagsChangedStream",
        __Marshaller_CheckTagsChangedStreamRequest,
        __Marshaller_CheckTagsChangedStreamReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply> __Method_CheckCommunicationChangedStream = new grpc::Method<global::GrpcProto.Protos.CheckCommunicationChangedStreamRequest, global::GrpcProto.Protos.CheckCommunicationChangedStreamReply>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CheckCommunicationChangedStream",
        __Marshaller_CheckCommunicationChangedStreamRequest,
        __Marshaller_CheckCommunicationChangedStreamReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply> __Method_IsConnected = new grpc::Method<global::GrpcProto.Protos.IsConnectedRequest, global::GrpcProto.Protos.IsConnectedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsConnected",
        __Marshaller_IsConnectedRequest,
        __Marshaller_IsConnectedReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply> __Method_GetRedundantStatus = new grpc::Method<global::GrpcProto.Protos.GetRedundantStatusRequest, global::GrpcProto.Protos.GetRedundantStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRedundantStatus",
        __Marshaller_GetRedundantStatusRequest,
        __Marshaller_GetRedundantStatusReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply> __Method_ViewPing = new grpc::Method<global::GrpcProto.Protos.ViewPingRequest, global::GrpcProto.Protos.ViewPingReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ViewPing",
        __Marshaller_ViewPingRequest,
        __Marshaller_ViewPingReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply> __Method_CheckNumberOfViewers = new grpc::Method<global::GrpcProto.Protos.CheckNumberOfViewersRequest, global::GrpcProto.Protos.CheckNumberOfViewersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckNumberOfViewers",
        __Marshaller_CheckNumberOfViewersRequest,
        __Marshaller_CheckNumberOfViewersReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply> __Method_RemoveViewer = new grpc::Method<global::GrpcProto.Protos.RemoveViewerRequest, global::GrpcProto.Protos.RemoveViewerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveViewer",
        __Marshaller_RemoveViewerRequest,
        __Marshaller_RemoveViewerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply> __Method_GetFullTagName = new grpc::Method<global::GrpcProto.Protos.GetFullTagNameRequest, global::GrpcProto.Protos.GetFullTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFullTagName",
        __Marshaller_GetFullTagNameRequest,
        __Marshaller_GetFullTagNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply> __Method_GetPropertyFromName = new grpc::Method<global::GrpcProto.Protos.GetPropertyFromNameRequest, global::GrpcProto.Protos.GetPropertyFromNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertyFromName",
        __Marshaller_GetPropertyFromNameRequest,
        __Marshaller_GetPropertyFromNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply> __Method_GetTagType = new grpc::Method<global::GrpcProto.Protos.GetTagTypeRequest, global::GrpcProto.Protos.GetTagTypeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagType",
        __Marshaller_GetTagTypeRequest,
        __Marshaller_GetTagTypeReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply> __Method_GetTagSize = new grpc::Method<global::GrpcProto.Protos.GetTagSizeRequest, global::GrpcProto.Protos.GetTagSizeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagSize",
        __Marshaller_GetTagSizeRequest,
        __Marshaller_GetTagSizeReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply> __Method_GetSizePropertyName = new grpc::Method<global::GrpcProto.Protos.GetSizePropertyNameRequest, global::GrpcProto.Protos.GetSizePropertyNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSizePropertyName",
        __Marshaller_GetSizePropertyNameRequest,
        __Marshaller_GetSizePropertyNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply> __Method_GetDynamicSizeProperty = new grpc::Method<global::GrpcProto.Protos.GetDynamicSizePropertyRequest, global::GrpcProto.Protos.GetDynamicSizePropertyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDynamicSizeProperty",
        __Marshaller_GetDynamicSizePropertyRequest,
        __Marshaller_GetDynamicSizePropertyReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply> __Method_GetTagMembers = new grpc::Method<global::GrpcProto.Protos.GetTagMembersRequest, global::GrpcProto.Protos.GetTagMembersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagMembers",
        __Marshaller_GetTagMembersRequest,
        __Marshaller_GetTagMembersReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply> __Method_GetManagerNameFromTagName = new grpc::Method<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest, global::GrpcProto.Protos.GetManagerNameFromTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetManagerNameFromTagName",
        __Marshaller_GetManagerNameFromTagNameRequest,
        __Marshaller_GetManagerNameFromTagNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply> __Method_LoadAllTagsDataWatcher = new grpc::Method<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest, global::GrpcProto.Protos.LoadAllTagsDataWatcherReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadAllTagsDataWatcher",
        __Marshaller_LoadAllTagsDataWatcherRequest,
        __Marshaller_LoadAllTagsDataWatcherReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply> __Method_InitializeRetrieveFeederItems = new grpc::Method<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest, global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeRetrieveFeederItems",
        __Marshaller_InitializeRetrieveFeederItemsRequest,
        __Marshaller_InitializeRetrieveFeederItemsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply> __Method_ReadFeededItems = new grpc::Method<global::GrpcProto.Protos.ReadFeededItemsRequest, global::GrpcProto.Protos.ReadFeededItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadFeededItems",
        __Marshaller_ReadFeededItemsRequest,
        __Marshaller_ReadFeededItemsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply> __Method_FinalizeRetrieveFeederItems = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest, global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveFeederItems",
        __Marshaller_FinalizeRetrieveFeederItemsRequest,
        __Marshaller_FinalizeRetrieveFeederItemsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply> __Method_EnableLoLo = new grpc::Method<global::GrpcProto.Protos.EnableLoLoRequest, global::GrpcProto.Protos.EnableLoLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoLo",
        __Marshaller_EnableLoLoRequest,
        __Marshaller_EnableLoLoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply> __Method_EnableLoLoEx = new grpc::Method<global::GrpcProto.Protos.EnableLoLoExRequest, global::GrpcProto.Protos.EnableLoLoExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoLoEx",
        __Marshaller_EnableLoLoExRequest,
        __Marshaller_EnableLoLoExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply> __Method_DisableLoLo = new grpc::Method<global::GrpcProto.Protos.DisableLoLoRequest, global::GrpcProto.Protos.DisableLoLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableLoLo",
        __Marshaller_DisableLoLoRequest,
        __Marshaller_DisableLoLoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply> __Method_EnableLo = new grpc::Method<global::GrpcProto.Protos.EnableLoRequest, global::GrpcProto.Protos.EnableLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLo",
        __Marshaller_EnableLoRequest,
        __Marshaller_EnableLoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply> __Method_EnableLoEx = new grpc::Method<global::GrpcProto.Protos.EnableLoExRequest, global::GrpcProto.Protos.EnableLoExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableLoEx",
        __Marshaller_EnableLoExRequest,
        __Marshaller_EnableLoExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply> __Method_DisableLo = new grpc::Method<global::GrpcProto.Protos.DisableLoRequest, global::GrpcProto.Protos.DisableLoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableLo",
        __Marshaller_DisableLoRequest,
        __Marshaller_DisableLoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply> __Method_EnableHiHi = new grpc::Method<global::GrpcProto.Protos.EnableHiHiRequest, global::GrpcProto.Protos.EnableHiHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiHi",
        __Marshaller_EnableHiHiRequest,
        __Marshaller_EnableHiHiReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply> __Method_EnableHiHiEx = new grpc::Method<global::GrpcProto.Protos.EnableHiHiExRequest, global::GrpcProto.Protos.EnableHiHiExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiHiEx",
        __Marshaller_EnableHiHiExRequest,
        __Marshaller_EnableHiHiExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply> __Method_DisableHiHi = new grpc::Method<global::GrpcProto.Protos.DisableHiHiRequest, global::GrpcProto.Protos.DisableHiHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableHiHi",
        __Marshaller_DisableHiHiRequest,
        __Marshaller_DisableHiHiReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply> __Method_EnableHi = new grpc::Method<global::GrpcProto.Protos.EnableHiRequest, global::GrpcProto.Protos.EnableHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHi",
        __Marshaller_EnableHiRequest,
        __Marshaller_EnableHiReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply> __Method_EnableHiEx = new grpc::Method<global::GrpcProto.Protos.EnableHiExRequest, global::GrpcProto.Protos.EnableHiExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableHiEx",
        __Marshaller_EnableHiExRequest,
        __Marshaller_EnableHiExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply> __Method_DisableHi = new grpc::Method<global::GrpcProto.Protos.DisableHiRequest, global::GrpcProto.Protos.DisableHiReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableHi",
        __Marshaller_DisableHiRequest,
        __Marshaller_DisableHiReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply> __Method_EnableDeviation = new grpc::Method<global::GrpcProto.Protos.EnableDeviationRequest, global::GrpcProto.Protos.EnableDeviationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableDeviation",
        __Marshaller_EnableDeviationRequest,
        __Marshaller_EnableDeviationReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply> __Method_EnableDeviationEx = new grpc::Method<global::GrpcProto.Protos.EnableDeviationExRequest, global::GrpcProto.Protos.EnableDeviationExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableDeviationEx",
        __Marshaller_EnableDeviationExRequest,
        __Marshaller_EnableDeviationExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply> __Method_DisableDeviation = new grpc::Method<global::GrpcProto.Protos.DisableDeviationRequest, global::GrpcProto.Protos.DisableDeviationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableDeviation",
        __Marshaller_DisableDeviationRequest,
        __Marshaller_DisableDeviationReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply> __Method_EnableWatchDog = new grpc::Method<global::GrpcProto.Protos.EnableWatchDogRequest, global::GrpcProto.Protos.EnableWatchDogReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableWatchDog",
        __Marshaller_EnableWatchDogRequest,
        __Marshaller_EnableWatchDogReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply> __Method_EnableWatchDogEx = new grpc::Method<global::GrpcProto.Protos.EnableWatchDogExRequest, global::GrpcProto.Protos.EnableWatchDogExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableWatchDogEx",
        __Marshaller_EnableWatchDogExRequest,
        __Marshaller_EnableWatchDogExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply> __Method_DisableWatchDog = new grpc::Method<global::GrpcProto.Protos.DisableWatchDogRequest, global::GrpcProto.Protos.DisableWatchDogReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableWatchDog",
        __Marshaller_DisableWatchDogRequest,
        __Marshaller_DisableWatchDogReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply> __Method_EnableFreeze = new grpc::Method<global::GrpcProto.Protos.EnableFreezeRequest, global::GrpcProto.Protos.EnableFreezeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableFreeze",
        __Marshaller_EnableFreezeRequest,
        __Marshaller_EnableFreezeReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply> __Method_EnableFreezeEx = new grpc::Method<global::GrpcProto.Protos.EnableFreezeExRequest, global::GrpcProto.Protos.EnableFreezeExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableFreezeEx",
        __Marshaller_EnableFreezeExRequest,
        __Marshaller_EnableFreezeExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply> __Method_DisableFreeze = new grpc::Method<global::GrpcProto.Protos.DisableFreezeRequest, global::GrpcProto.Protos.DisableFreezeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableFreeze",
        __Marshaller_DisableFreezeRequest,
        __Marshaller_DisableFreezeReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply> __Method_EnableBooleanTrue = new grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueRequest, global::GrpcProto.Protos.EnableBooleanTrueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanTrue",
        __Marshaller_EnableBooleanTrueRequest,
        __Marshaller_EnableBooleanTrueReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply> __Method_EnableBooleanTrueEx = new grpc::Method<global::GrpcProto.Protos.EnableBooleanTrueExRequest, global::GrpcProto.Protos.EnableBooleanTrueExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanTrueEx",
        __Marshaller_EnableBooleanTrueExRequest,
        __Marshaller_EnableBooleanTrueExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply> __Method_DisableBooleanTrue = new grpc::Method<global::GrpcProto.Protos.DisableBooleanTrueRequest, global::GrpcProto.Protos.DisableBooleanTrueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableBooleanTrue",
        __Marshaller_DisableBooleanTrueRequest,
        __Marshaller_DisableBooleanTrueReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply> __Method_EnableBooleanFalse = new grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseRequest, global::GrpcProto.Protos.EnableBooleanFalseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanFalse",
        __Marshaller_EnableBooleanFalseRequest,
        __Marshaller_EnableBooleanFalseReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply> __Method_EnableBooleanFalseEx = new grpc::Method<global::GrpcProto.Protos.EnableBooleanFalseExRequest, global::GrpcProto.Protos.EnableBooleanFalseExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "EnableBooleanFalseEx",
        __Marshaller_EnableBooleanFalseExRequest,
        __Marshaller_EnableBooleanFalseExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply> __Method_DisableBooleanFalse = new grpc::Method<global::GrpcProto.Protos.DisableBooleanFalseRequest, global::GrpcProto.Protos.DisableBooleanFalseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DisableBooleanFalse",
        __Marshaller_DisableBooleanFalseRequest,
        __Marshaller_DisableBooleanFalseReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply> __Method_GetAllAlarmedTags = new grpc::Method<global::GrpcProto.Protos.GetAllAlarmedTagsRequest, global::GrpcProto.Protos.GetAllAlarmedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllAlarmedTags",
        __Marshaller_GetAllAlarmedTagsRequest,
        __Marshaller_GetAllAlarmedTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply> __Method_GetAllAcknowledgedTags = new grpc::Method<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest, global::GrpcProto.Protos.GetAllAcknowledgedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllAcknowledgedTags",
        __Marshaller_GetAllAcknowledgedTagsRequest,
        __Marshaller_GetAllAcknowledgedTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply> __Method_GetAllNormalizedTags = new grpc::Method<global::GrpcProto.Protos.GetAllNormalizedTagsRequest, global::GrpcProto.Protos.GetAllNormalizedTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllNormalizedTags",
        __Marshaller_GetAllNormalizedTagsRequest,
        __Marshaller_GetAllNormalizedTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply> __Method_GetAlarmedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest, global::GrpcProto.Protos.GetAlarmedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmedTagsNumber",
        __Marshaller_GetAlarmedTagsNumberRequest,
        __Marshaller_GetAlarmedTagsNumberReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply> __Method_GetAcknowledgedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest, global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAcknowledgedTagsNumber",
        __Marshaller_GetAcknowledgedTagsNumberRequest,
        __Marshaller_GetAcknowledgedTagsNumberReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply> __Method_GetNormalizedTagsNumber = new grpc::Method<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest, global::GrpcProto.Protos.GetNormalizedTagsNumberReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNormalizedTagsNumber",
        __Marshaller_GetNormalizedTagsNumberRequest,
        __Marshaller_GetNormalizedTagsNumberReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply> __Method_GetTagAlarmStatus = new grpc::Method<global::GrpcProto.Protos.GetTagAlarmStatusRequest, global::GrpcProto.Protos.GetTagAlarmStatusReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagAlarmStatus",
        __Marshaller_GetTagAlarmStatusRequest,
        __Marshaller_GetTagAlarmStatusReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply> __Method_GetTagAlarmsByState = new grpc::Method<global::GrpcProto.Protos.GetTagAlarmsByStateRequest, global::GrpcProto.Protos.GetTagAlarmsByStateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagAlarmsByState",
        __Marshaller_GetTagAlarmsByStateRequest,
        __Marshaller_GetTagAlarmsByStateReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply> __Method_Ack = new grpc::Method<global::GrpcProto.Protos.AckRequest, global::GrpcProto.Protos.AckReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Ack",
        __Marshaller_AckRequest,
        __Marshaller_AckReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply> __Method_GetAlarmConfig = new grpc::Method<global::GrpcProto.Protos.GetAlarmConfigRequest, global::GrpcProto.Protos.GetAlarmConfigReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmConfig",
        __Marshaller_GetAlarmConfigRequest,
        __Marshaller_GetAlarmConfigReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply> __Method_SetAlarmConfig = new grpc::Method<global::GrpcProto.Protos.SetAlarmConfigRequest, global::GrpcProto.Protos.SetAlarmConfigReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetAlarmConfig",
        __Marshaller_SetAlarmConfigRequest,
        __Marshaller_SetAlarmConfigReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply> __Method_GetSaveHist = new grpc::Method<global::GrpcProto.Protos.GetSaveHistRequest, global::GrpcProto.Protos.GetSaveHistReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSaveHist",
        __Marshaller_GetSaveHistRequest,
        __Marshaller_GetSaveHistReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply> __Method_SetSaveHist = new grpc::Method<global::GrpcProto.Protos.SetSaveHistRequest, global::GrpcProto.Protos.SetSaveHistReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetSaveHist",
        __Marshaller_SetSaveHistRequest,
        __Marshaller_SetSaveHistReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply> __Method_GetRowStructTypeFromTagName = new grpc::Method<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRowStructTypeFromTagName",
        __Marshaller_GetRowStructTypeFromTagNameRequest,
        __Marshaller_GetRowStructTypeFromTagNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply> __Method_IsValidTag = new grpc::Method<global::GrpcProto.Protos.IsValidTagRequest, global::GrpcProto.Protos.IsValidTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsValidTag",
        __Marshaller_IsValidTagRequest,
        __Marshaller_IsValidTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply> __Method_GetMTVColumnsFields = new grpc::Method<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest, global::GrpcProto.Protos.GetMTVColumnsFieldsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVColumnsFields",
        __Marshaller_GetMTVColumnsFieldsRequest,
        __Marshaller_GetMTVColumnsFieldsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply> __Method_GetMTVRowConfiguration = new grpc::Method<global::GrpcProto.Protos.GetMTVRowConfigurationRequest, global::GrpcProto.Protos.GetMTVRowConfigurationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetMTVRowConfiguration",
        __Marshaller_GetMTVRowConfigurationRequest,
        __Marshaller_GetMTVRowConfigurationReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply> __Method_IsManagerValid = new grpc::Method<global::GrpcProto.Protos.IsManagerValidRequest, global::GrpcProto.Protos.IsManagerValidReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsManagerValid",
        __Marshaller_IsManagerValidRequest,
        __Marshaller_IsManagerValidReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply> __Method_RemoveManager = new grpc::Method<global::GrpcProto.Protos.RemoveManagerRequest, global::GrpcProto.Protos.RemoveManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveManager",
        __Marshaller_RemoveManagerRequest,
        __Marshaller_RemoveManagerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply> __Method_CanConnect = new grpc::Method<global::GrpcProto.Protos.CanConnectRequest, global::GrpcProto.Protos.CanConnectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CanConnect",
        __Marshaller_CanConnectRequest,
        __Marshaller_CanConnectReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply> __Method_GetPropertyFromTag = new grpc::Method<global::GrpcProto.Protos.GetPropertyFromTagRequest, global::GrpcProto.Protos.GetPropertyFromTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertyFromTag",
        __Marshaller_GetPropertyFromTagRequest,
        __Marshaller_GetPropertyFromTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply> __Method_GetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagsRequest, global::GrpcProto.Protos.GetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertiesFromTags",
        __Marshaller_GetPropertiesFromTagsRequest,
        __Marshaller_GetPropertiesFromTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply> __Method_GetPropertiesFromTag = new grpc::Method<global::GrpcProto.Protos.GetPropertiesFromTagRequest, global::GrpcProto.Protos.GetPropertiesFromTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPropertiesFromTag",
        __Marshaller_GetPropertiesFromTagRequest,
        __Marshaller_GetPropertiesFromTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply> __Method_ChangeTagProperty = new grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyRequest, global::GrpcProto.Protos.ChangeTagPropertyReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagProperty",
        __Marshaller_ChangeTagPropertyRequest,
        __Marshaller_ChangeTagPropertyReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply> __Method_ChangeTagPropertyEx = new grpc::Method<global::GrpcProto.Protos.ChangeTagPropertyExRequest, global::GrpcProto.Protos.ChangeTagPropertyExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagPropertyEx",
        __Marshaller_ChangeTagPropertyExRequest,
        __Marshaller_ChangeTagPropertyExReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply> __Method_GetTagValues = new grpc::Method<global::GrpcProto.Protos.GetTagValuesRequest, global::GrpcProto.Protos.GetTagValuesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagValues",
        __Marshaller_GetTagValuesRequest,
        __Marshaller_GetTagValuesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply> __Method_SetValuesToTagProperties = new grpc::Method<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest, global::GrpcProto.Protos.SetValuesToTagPropertiesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetValuesToTagProperties",
        __Marshaller_SetValuesToTagPropertiesRequest,
        __Marshaller_SetValuesToTagPropertiesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply> __Method_InitializeGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetPropertiesFromTags",
        __Marshaller_InitializeGetPropertiesFromTagsRequest,
        __Marshaller_InitializeGetPropertiesFromTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply> __Method_InitializeGetPropertyFromTags = new grpc::Method<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeGetPropertyFromTags",
        __Marshaller_InitializeGetPropertyFromTagsRequest,
        __Marshaller_InitializeGetPropertyFromTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply> __Method_ReadGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadGetPropertiesFromTags",
        __Marshaller_ReadGetPropertiesFromTagsRequest,
        __Marshaller_ReadGetPropertiesFromTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply> __Method_FinalizeGetPropertiesFromTags = new grpc::Method<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetPropertiesFromTags",
        __Marshaller_FinalizeGetPropertiesFromTagsRequest,
        __Marshaller_FinalizeGetPropertiesFromTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply> __Method_GetAlarmPropsIndex = new grpc::Method<global::GrpcProto.Protos.GetAlarmPropsIndexRequest, global::GrpcProto.Protos.GetAlarmPropsIndexReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmPropsIndex",
        __Marshaller_GetAlarmPropsIndexRequest,
        __Marshaller_GetAlarmPropsIndexReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply> __Method_GetTagNameFromScreenTagName = new grpc::Method<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagNameFromScreenTagName",
        __Marshaller_GetTagNameFromScreenTagNameRequest,
        __Marshaller_GetTagNameFromScreenTagNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply> __Method_InitializeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest, global::GrpcProto.Protos.InitializeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadAllTags",
        __Marshaller_InitializeDownloadAllTagsRequest,
        __Marshaller_InitializeDownloadAllTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply> __Method_ConsumeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ConsumeDownloadAllTags",
        __Marshaller_ConsumeDownloadAllTagsRequest,
        __Marshaller_ConsumeDownloadAllTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply> __Method_FinalizeDownloadAllTags = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadAllTags",
        __Marshaller_FinalizeDownloadAllTagsRequest,
        __Marshaller_FinalizeDownloadAllTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply> __Method_ChangeTagsNameToValue = new grpc::Method<global::GrpcProto.Protos.ChangeTagsNameToValueRequest, global::GrpcProto.Protos.ChangeTagsNameToValueReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangeTagsNameToValue",
        __Marshaller_ChangeTagsNameToValueRequest,
        __Marshaller_ChangeTagsNameToValueReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply> __Method_Subscribe = new grpc::Method<global::GrpcProto.Protos.SubscribeRequest, global::GrpcProto.Protos.SubscribeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Subscribe",
        __Marshaller_SubscribeRequest,
        __Marshaller_SubscribeReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply> __Method_SubscribeWithType = new grpc::Method<global::GrpcProto.Protos.SubscribeWithTypeRequest, global::GrpcProto.Protos.SubscribeWithTypeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SubscribeWithType",
        __Marshaller_SubscribeWithTypeRequest,
        __Marshaller_SubscribeWithTypeReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply> __Method_Unsubscribe = new grpc::Method<global::GrpcProto.Protos.UnsubscribeRequest, global::GrpcProto.Protos.UnsubscribeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Unsubscribe",
        __Marshaller_UnsubscribeRequest,
        __Marshaller_UnsubscribeReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply> __Method_SetTags = new grpc::Method<global::GrpcProto.Protos.SetTagsRequest, global::GrpcProto.Protos.SetTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetTags",
        __Marshaller_SetTagsRequest,
        __Marshaller_SetTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply> __Method_DynamicLength = new grpc::Method<global::GrpcProto.Protos.DynamicLengthRequest, global::GrpcProto.Protos.DynamicLengthReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DynamicLength",
        __Marshaller_DynamicLengthRequest,
        __Marshaller_DynamicLengthReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply> __Method_ClearDynamicVector = new grpc::Method<global::GrpcProto.Protos.ClearDynamicVectorRequest, global::GrpcProto.Protos.ClearDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearDynamicVector",
        __Marshaller_ClearDynamicVectorRequest,
        __Marshaller_ClearDynamicVectorReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply> __Method_IsClearDynamicVectorFinalized = new grpc::Method<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsClearDynamicVectorFinalized",
        __Marshaller_IsClearDynamicVectorFinalizedRequest,
        __Marshaller_IsClearDynamicVectorFinalizedReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply> __Method_AddTagToDynamicVector = new grpc::Method<global::GrpcProto.Protos.AddTagToDynamicVectorRequest, global::GrpcProto.Protos.AddTagToDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTagToDynamicVector",
        __Marshaller_AddTagToDynamicVectorRequest,
        __Marshaller_AddTagToDynamicVectorReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply> __Method_AddTag = new grpc::Method<global::GrpcProto.Protos.AddTagRequest, global::GrpcProto.Protos.AddTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTag",
        __Marshaller_AddTagRequest,
        __Marshaller_AddTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply> __Method_RemoveTagFromDynamicVector = new grpc::Method<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagFromDynamicVector",
        __Marshaller_RemoveTagFromDynamicVectorRequest,
        __Marshaller_RemoveTagFromDynamicVectorReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply> __Method_RemoveTag = new grpc::Method<global::GrpcProto.Protos.RemoveTagRequest, global::GrpcProto.Protos.RemoveTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTag",
        __Marshaller_RemoveTagRequest,
        __Marshaller_RemoveTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply> __Method_InitializeFilter = new grpc::Method<global::GrpcProto.Protos.InitializeFilterRequest, global::GrpcProto.Protos.InitializeFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeFilter",
        __Marshaller_InitializeFilterRequest,
        __Marshaller_InitializeFilterReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply> __Method_ReadFilter = new grpc::Method<global::GrpcProto.Protos.ReadFilterRequest, global::GrpcProto.Protos.ReadFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadFilter",
        __Marshaller_ReadFilterRequest,
        __Marshaller_ReadFilterReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply> __Method_FinalizeFilter = new grpc::Method<global::GrpcProto.Protos.FinalizeFilterRequest, global::GrpcProto.Protos.FinalizeFilterReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeFilter",
        __Marshaller_FinalizeFilterRequest,
        __Marshaller_FinalizeFilterReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply> __Method_GetChartCategoryTagNames = new grpc::Method<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest, global::GrpcProto.Protos.GetChartCategoryTagNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChartCategoryTagNames",
        __Marshaller_GetChartCategoryTagNamesRequest,
        __Marshaller_GetChartCategoryTagNamesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply> __Method_GetChartValuesName = new grpc::Method<global::GrpcProto.Protos.GetChartValuesNameRequest, global::GrpcProto.Protos.GetChartValuesNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetChartValuesName",
        __Marshaller_GetChartValuesNameRequest,
        __Marshaller_GetChartValuesNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> __Method_InitGetChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetChartValuesNameVector",
        __Marshaller_InitGetChartValuesNameVectorRequest,
        __Marshaller_InitGetChartValuesNameVectorReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply> __Method_ReadChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest, global::GrpcProto.Protos.ReadChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadChartValuesNameVector",
        __Marshaller_ReadChartValuesNameVectorRequest,
        __Marshaller_ReadChartValuesNameVectorReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> __Method_FinalizeGetChartValuesNameVector = new grpc::Method<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetChartValuesNameVector",
        __Marshaller_FinalizeGetChartValuesNameVectorRequest,
        __Marshaller_FinalizeGetChartValuesNameVectorReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply> __Method_StartStopTagSimulation = new grpc::Method<global::GrpcProto.Protos.StartStopTagSimulationRequest, global::GrpcProto.Protos.StartStopTagSimulationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "StartStopTagSimulation",
        __Marshaller_StartStopTagSimulationRequest,
        __Marshaller_StartStopTagSimulationReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply> __Method_RemoveTagCommunication = new grpc::Method<global::GrpcProto.Protos.RemoveTagCommunicationRequest, global::GrpcProto.Protos.RemoveTagCommunicationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagCommunication",
        __Marshaller_RemoveTagCommunicationRequest,
        __Marshaller_RemoveTagCommunicationReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply> __Method_RetrieveAllManagersNames = new grpc::Method<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest, global::GrpcProto.Protos.RetrieveAllManagersNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RetrieveAllManagersNames",
        __Marshaller_RetrieveAllManagersNamesRequest,
        __Marshaller_RetrieveAllManagersNamesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> __Method_InitRetrieveAllTagsName = new grpc::Method<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveAllTagsName",
        __Marshaller_InitRetrieveAllTagsNameRequest,
        __Marshaller_InitRetrieveAllTagsNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply> __Method_ReadAllTagsName = new grpc::Method<global::GrpcProto.Protos.ReadAllTagsNameRequest, global::GrpcProto.Protos.ReadAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllTagsName",
        __Marshaller_ReadAllTagsNameRequest,
        __Marshaller_ReadAllTagsNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> __Method_FinalizeRetrieveAllTagsName = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveAllTagsName",
        __Marshaller_FinalizeRetrieveAllTagsNameRequest,
        __Marshaller_FinalizeRetrieveAllTagsNameReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> __Method_InitRetrieveTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveTagsNameByManager",
        __Marshaller_InitRetrieveTagsNameByManagerRequest,
        __Marshaller_InitRetrieveTagsNameByManagerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply> __Method_ReadTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.ReadTagsNameByManagerRequest, global::GrpcProto.Protos.ReadTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTagsNameByManager",
        __Marshaller_ReadTagsNameByManagerRequest,
        __Marshaller_ReadTagsNameByManagerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply> __Method_FinalizeRetrieveTagsNameByManager = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveTagsNameByManager",
        __Marshaller_FinalizeRetrieveTagsNameByManagerRequest,
        __Marshaller_FinalizeRetrieveTagsNameByManagerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply> __Method_InitRetrieveTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveTagsNameTypeByManager",
        __Marshaller_InitRetrieveTagsNameTypeByManagerRequest,
        __Marshaller_InitRetrieveTagsNameTypeByManagerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply> __Method_ReadTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTagsNameTypeByManager",
        __Marshaller_ReadTagsNameTypeByManagerRequest,
        __Marshaller_ReadTagsNameTypeByManagerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply> __Method_FinalizeRetrieveTagsNameTypeByManager = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveTagsNameTypeByManager",
        __Marshaller_FinalizeRetrieveTagsNameTypeByManagerRequest,
        __Marshaller_FinalizeRetrieveTagsNameTypeByManagerReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply> __Method_InitRetrieveDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitRetrieveDynamicTagsNames",
        __Marshaller_InitRetrieveDynamicTagsNamesRequest,
        __Marshaller_InitRetrieveDynamicTagsNamesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply> __Method_ReadDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest, global::GrpcProto.Protos.ReadDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadDynamicTagsNames",
        __Marshaller_ReadDynamicTagsNamesRequest,
        __Marshaller_ReadDynamicTagsNamesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply> __Method_FinalizeRetrieveDynamicTagsNames = new grpc::Method<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeRetrieveDynamicTagsNames",
        __Marshaller_FinalizeRetrieveDynamicTagsNamesRequest,
        __Marshaller_FinalizeRetrieveDynamicTagsNamesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply> __Method_InitGetManagers = new grpc::Method<global::GrpcProto.Protos.InitGetManagersRequest, global::GrpcProto.Protos.InitGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetManagers",
        __Marshaller_InitGetManagersRequest,
        __Marshaller_InitGetManagersReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply> __Method_ReadAllManagers = new grpc::Method<global::GrpcProto.Protos.ReadAllManagersRequest, global::GrpcProto.Protos.ReadAllManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllManagers",
        __Marshaller_ReadAllManagersRequest,
        __Marshaller_ReadAllManagersReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply> __Method_FinalizeGetManagers = new grpc::Method<global::GrpcProto.Protos.FinalizeGetManagersRequest, global::GrpcProto.Protos.FinalizeGetManagersReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetManagers",
        __Marshaller_FinalizeGetManagersRequest,
        __Marshaller_FinalizeGetManagersReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply> __Method_InitGetUDTs = new grpc::Method<global::GrpcProto.Protos.InitGetUDTsRequest, global::GrpcProto.Protos.InitGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitGetUDTs",
        __Marshaller_InitGetUDTsRequest,
        __Marshaller_InitGetUDTsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply> __Method_ReadAllUDTs = new grpc::Method<global::GrpcProto.Protos.ReadAllUDTsRequest, global::GrpcProto.Protos.ReadAllUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadAllUDTs",
        __Marshaller_ReadAllUDTsRequest,
        __Marshaller_ReadAllUDTsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply> __Method_FinalizeGetUDTs = new grpc::Method<global::GrpcProto.Protos.FinalizeGetUDTsRequest, global::GrpcProto.Protos.FinalizeGetUDTsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeGetUDTs",
        __Marshaller_FinalizeGetUDTsRequest,
        __Marshaller_FinalizeGetUDTsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply> __Method_CreateTagDocument = new grpc::Method<global::GrpcProto.Protos.CreateTagDocumentRequest, global::GrpcProto.Protos.CreateTagDocumentReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagDocument",
        __Marshaller_CreateTagDocumentRequest,
        __Marshaller_CreateTagDocumentReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply> __Method_CreateTag = new grpc::Method<global::GrpcProto.Protos.CreateTagRequest, global::GrpcProto.Protos.CreateTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTag",
        __Marshaller_CreateTagRequest,
        __Marshaller_CreateTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply> __Method_CreateArray = new grpc::Method<global::GrpcProto.Protos.CreateArrayRequest, global::GrpcProto.Protos.CreateArrayReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateArray",
        __Marshaller_CreateArrayRequest,
        __Marshaller_CreateArrayReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply> __Method_CreateDynamicTag = new grpc::Method<global::GrpcProto.Protos.CreateDynamicTagRequest, global::GrpcProto.Protos.CreateDynamicTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDynamicTag",
        __Marshaller_CreateDynamicTagRequest,
        __Marshaller_CreateDynamicTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply> __Method_DeleteTag = new grpc::Method<global::GrpcProto.Protos.DeleteTagRequest, global::GrpcProto.Protos.DeleteTagReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTag",
        __Marshaller_DeleteTagRequest,
        __Marshaller_DeleteTagReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply> __Method_GetCommunicationInfo = new grpc::Method<global::GrpcProto.Protos.GetCommunicationInfoRequest, global::GrpcProto.Protos.GetCommunicationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCommunicationInfo",
        __Marshaller_GetCommunicationInfoRequest,
        __Marshaller_GetCommunicationInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply> __Method_GetHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetHistoryInfoRequest, global::GrpcProto.Protos.GetHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetHistoryInfo",
        __Marshaller_GetHistoryInfoRequest,
        __Marshaller_GetHistoryInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply> __Method_GetAlarmHistoryInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmHistoryInfoRequest, global::GrpcProto.Protos.GetAlarmHistoryInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmHistoryInfo",
        __Marshaller_GetAlarmHistoryInfoRequest,
        __Marshaller_GetAlarmHistoryInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply> __Method_GetAlarmInfo = new grpc::Method<global::GrpcProto.Protos.GetAlarmInfoRequest, global::GrpcProto.Protos.GetAlarmInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAlarmInfo",
        __Marshaller_GetAlarmInfoRequest,
        __Marshaller_GetAlarmInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply> __Method_GetTriggersInfo = new grpc::Method<global::GrpcProto.Protos.GetTriggersInfoRequest, global::GrpcProto.Protos.GetTriggersInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTriggersInfo",
        __Marshaller_GetTriggersInfoRequest,
        __Marshaller_GetTriggersInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply> __Method_GetSimulationInfo = new grpc::Method<global::GrpcProto.Protos.GetSimulationInfoRequest, global::GrpcProto.Protos.GetSimulationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetSimulationInfo",
        __Marshaller_GetSimulationInfoRequest,
        __Marshaller_GetSimulationInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply> __Method_GetListOfTags = new grpc::Method<global::GrpcProto.Protos.GetListOfTagsRequest, global::GrpcProto.Protos.GetListOfTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetListOfTags",
        __Marshaller_GetListOfTagsRequest,
        __Marshaller_GetListOfTagsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply> __Method_RegisterClientCallback = new grpc::Method<global::GrpcProto.Protos.RegisterClientCallbackRequest, global::GrpcProto.Protos.RegisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RegisterClientCallback",
        __Marshaller_RegisterClientCallbackRequest,
        __Marshaller_RegisterClientCallbackReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply> __Method_UnregisterClientCallback = new grpc::Method<global::GrpcProto.Protos.UnregisterClientCallbackRequest, global::GrpcProto.Protos.UnregisterClientCallbackReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UnregisterClientCallback",
        __Marshaller_UnregisterClientCallbackRequest,
        __Marshaller_UnregisterClientCallbackReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply> __Method_GetTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupRequest, global::GrpcProto.Protos.GetTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroup",
        __Marshaller_GetTagsFromGroupRequest,
        __Marshaller_GetTagsFromGroupReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply> __Method_GetTagsFromGroupId = new grpc::Method<global::GrpcProto.Protos.GetTagsFromGroupIdRequest, global::GrpcProto.Protos.GetTagsFromGroupIdReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetTagsFromGroupId",
        __Marshaller_GetTagsFromGroupIdRequest,
        __Marshaller_GetTagsFromGroupIdReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply> __Method_CopyDataTypes = new grpc::Method<global::GrpcProto.Protos.CopyDataTypesRequest, global::GrpcProto.Protos.CopyDataTypesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CopyDataTypes",
        __Marshaller_CopyDataTypesRequest,
        __Marshaller_CopyDataTypesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply> __Method_CreateTagsGroup = new grpc::Method<global::GrpcProto.Protos.CreateTagsGroupRequest, global::GrpcProto.Protos.CreateTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTagsGroup",
        __Marshaller_CreateTagsGroupRequest,
        __Marshaller_CreateTagsGroupReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply> __Method_DeleteTagsGroup = new grpc::Method<global::GrpcProto.Protos.DeleteTagsGroupRequest, global::GrpcProto.Protos.DeleteTagsGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteTagsGroup",
        __Marshaller_DeleteTagsGroupRequest,
        __Marshaller_DeleteTagsGroupReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply> __Method_AddTagsToGroup = new grpc::Method<global::GrpcProto.Protos.AddTagsToGroupRequest, global::GrpcProto.Protos.AddTagsToGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AddTagsToGroup",
        __Marshaller_AddTagsToGroupRequest,
        __Marshaller_AddTagsToGroupReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply> __Method_RemoveTagsFromGroup = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromGroupRequest, global::GrpcProto.Protos.RemoveTagsFromGroupReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromGroup",
        __Marshaller_RemoveTagsFromGroupRequest,
        __Marshaller_RemoveTagsFromGroupReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply> __Method_GetNotificationInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationInfoRequest, global::GrpcProto.Protos.GetNotificationInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationInfo",
        __Marshaller_GetNotificationInfoRequest,
        __Marshaller_GetNotificationInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply> __Method_GetNotificationsInfo = new grpc::Method<global::GrpcProto.Protos.GetNotificationsInfoRequest, global::GrpcProto.Protos.GetNotificationsInfoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetNotificationsInfo",
        __Marshaller_GetNotificationsInfoRequest,
        __Marshaller_GetNotificationsInfoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply> __Method_CreateNotification = new grpc::Method<global::GrpcProto.Protos.CreateNotificationRequest, global::GrpcProto.Protos.CreateNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateNotification",
        __Marshaller_CreateNotificationRequest,
        __Marshaller_CreateNotificationReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply> __Method_DeleteNotification = new grpc::Method<global::GrpcProto.Protos.DeleteNotificationRequest, global::GrpcProto.Protos.DeleteNotificationReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteNotification",
        __Marshaller_DeleteNotificationRequest,
        __Marshaller_DeleteNotificationReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply> __Method_GetViewerTags = new grpc::Method<global::GrpcProto.Protos.GetViewerTagsRequest, global::GrpcProto.Protos.GetViewerTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetViewerTags",
        __Marshaller_GetViewerTagsRequest,
        __Marshaller_GetViewerTagsReply);

    /// <summary>Service descriptor</summary>
    public static pbr::ServiceDescriptor Descriptor
    {
      get { return global::GrpcProto.Protos.GrpcExtReflection.Descriptor.Services[0]; }
    }
    internal static Tags Instance;
  }
}
#endregion
