// GENERATED CODE -- DO NOT EDIT!
// Source: Tags.proto
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Tags
  {
    #region Client
    /// <summary>Client for Tags</summary>
    public partial class TagsClient : grpc::ClientBase<TagsClient>
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.FinalizeFilterReply> FinalizeFilterAsync(global::GrpcProto.Protos.FinalizeFilterRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeFilterAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.FinalizeFilterReply> FinalizeFilterAsync(global::GrpcProto.Protos.FinalizeFilterRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeFilter, null, options, request);
      }
      /// <summary>
      /// Get Chart Categories
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetChartCategoryTagNamesReply GetChartCategoryTagNames(global::GrpcProto.Protos.GetChartCategoryTagNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChartCategoryTagNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetChartCategoryTagNamesReply GetChartCategoryTagNames(global::GrpcProto.Protos.GetChartCategoryTagNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetChartCategoryTagNames, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.GetChartCategoryTagNamesReply> GetChartCategoryTagNamesAsync(global::GrpcProto.Protos.GetChartCategoryTagNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChartCategoryTagNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.GetChartCategoryTagNamesReply> GetChartCategoryTagNamesAsync(global::GrpcProto.Protos.GetChartCategoryTagNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetChartCategoryTagNames, null, options, request);
      }
      /// <summary>
      /// Get Chart VALUES
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetChartValuesNameReply GetChartValuesName(global::GrpcProto.Protos.GetChartValuesNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChartValuesName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetChartValuesNameReply GetChartValuesName(global::GrpcProto.Protos.GetChartValuesNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetChartValuesName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.GetChartValuesNameReply> GetChartValuesNameAsync(global::GrpcProto.Protos.GetChartValuesNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetChartValuesNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.GetChartValuesNameReply> GetChartValuesNameAsync(global::GrpcProto.Protos.GetChartValuesNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetChartValuesName, null, options, request);
      }
      /// <summary>
      /// Retrieve value by tag &amp; Timestamp Vector
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetChartValuesNameVectorReply InitGetChartValuesNameVector(global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitGetChartValuesNameVector(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitGetChartValuesNameVectorReply InitGetChartValuesNameVector(global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitGetChartValuesNameVector, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> InitGetChartValuesNameVectorAsync(global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitGetChartValuesNameVectorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.InitGetChartValuesNameVectorReply> InitGetChartValuesNameVectorAsync(global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitGetChartValuesNameVector, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadChartValuesNameVectorReply ReadChartValuesNameVector(global::GrpcProto.Protos.ReadChartValuesNameVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadChartValuesNameVector(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadChartValuesNameVectorReply ReadChartValuesNameVector(global::GrpcProto.Protos.ReadChartValuesNameVectorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadChartValuesNameVector, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.ReadChartValuesNameVectorReply> ReadChartValuesNameVectorAsync(global::GrpcProto.Protos.ReadChartValuesNameVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadChartValuesNameVectorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.ReadChartValuesNameVectorReply> ReadChartValuesNameVectorAsync(global::GrpcProto.Protos.ReadChartValuesNameVectorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadChartValuesNameVector, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply FinalizeGetChartValuesNameVector(global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetChartValuesNameVector(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply FinalizeGetChartValuesNameVector(global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeGetChartValuesNameVector, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> FinalizeGetChartValuesNameVectorAsync(global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeGetChartValuesNameVectorAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply> FinalizeGetChartValuesNameVectorAsync(global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeGetChartValuesNameVector, null, options, request);
      }
      /// <summary>
      /// Tag Simulation
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartStopTagSimulationReply StartStopTagSimulation(global::GrpcProto.Protos.StartStopTagSimulationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartStopTagSimulation(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.StartStopTagSimulationReply StartStopTagSimulation(global::GrpcProto.Protos.StartStopTagSimulationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_StartStopTagSimulation, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.StartStopTagSimulationReply> StartStopTagSimulationAsync(global::GrpcProto.Protos.StartStopTagSimulationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return StartStopTagSimulationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.StartStopTagSimulationReply> StartStopTagSimulationAsync(global::GrpcProto.Protos.StartStopTagSimulationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_StartStopTagSimulation, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagCommunicationReply RemoveTagCommunication(global::GrpcProto.Protos.RemoveTagCommunicationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagCommunication(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagCommunicationReply RemoveTagCommunication(global::GrpcProto.Protos.RemoveTagCommunicationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagCommunication, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagCommunicationReply> RemoveTagCommunicationAsync(global::GrpcProto.Protos.RemoveTagCommunicationRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagCommunicationAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagCommunicationReply> RemoveTagCommunicationAsync(global::GrpcProto.Protos.RemoveTagCommunicationRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagCommunication, null, options, request);
      }
      /// <summary>
      /// Retrieve ALL Managers
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RetrieveAllManagersNamesReply RetrieveAllManagersNames(global::GrpcProto.Protos.RetrieveAllManagersNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveAllManagersNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RetrieveAllManagersNamesReply RetrieveAllManagersNames(global::GrpcProto.Protos.RetrieveAllManagersNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RetrieveAllManagersNames, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.RetrieveAllManagersNamesReply> RetrieveAllManagersNamesAsync(global::GrpcProto.Protos.RetrieveAllManagersNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RetrieveAllManagersNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.RetrieveAllManagersNamesReply> RetrieveAllManagersNamesAsync(global::GrpcProto.Protos.RetrieveAllManagersNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RetrieveAllManagersNames, null, options, request);
      }
      /// <summary>
      /// Retrieve ALL Tags
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveAllTagsNameReply InitRetrieveAllTagsName(global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitRetrieveAllTagsName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveAllTagsNameReply InitRetrieveAllTagsName(global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitRetrieveAllTagsName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> InitRetrieveAllTagsNameAsync(global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitRetrieveAllTagsNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveAllTagsNameReply> InitRetrieveAllTagsNameAsync(global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitRetrieveAllTagsName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllTagsNameReply ReadAllTagsName(global::GrpcProto.Protos.ReadAllTagsNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadAllTagsName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadAllTagsNameReply ReadAllTagsName(global::GrpcProto.Protos.ReadAllTagsNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadAllTagsName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.ReadAllTagsNameReply> ReadAllTagsNameAsync(global::GrpcProto.Protos.ReadAllTagsNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadAllTagsNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.ReadAllTagsNameReply> ReadAllTagsNameAsync(global::GrpcProto.Protos.ReadAllTagsNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadAllTagsName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply FinalizeRetrieveAllTagsName(global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveAllTagsName(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply FinalizeRetrieveAllTagsName(global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeRetrieveAllTagsName, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> FinalizeRetrieveAllTagsNameAsync(global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeRetrieveAllTagsNameAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply> FinalizeRetrieveAllTagsNameAsync(global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeRetrieveAllTagsName, null, options, request);
      }
      /// <summary>
      /// Retrieve Tags By Manager
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply InitRetrieveTagsNameByManager(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitRetrieveTagsNameByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply InitRetrieveTagsNameByManager(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitRetrieveTagsNameByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> InitRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitRetrieveTagsNameByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply> InitRetrieveTagsNameByManagerAsync(global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitRetrieveTagsNameByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameByManagerReply ReadTagsNameByManager(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTagsNameByManager(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTagsNameByManagerReply ReadTagsNameByManager(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadTagsNameByManager, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameByManagerReply> ReadTagsNameByManagerAsync(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTagsNameByManagerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::Grpc.Core.AsyncUnaryCall<global::GrpcProto.Protos.ReadTagsNameByManagerReply> ReadTagsNameByManagerAsync(global::GrpcProto.Protos.ReadTagsNameByManagerRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadTagsNameByManager, null, options, request);
      }
    }
    #endregion

  }
}
#endregion
