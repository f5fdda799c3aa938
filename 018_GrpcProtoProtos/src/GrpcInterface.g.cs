using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Files
  {
    static readonly string __ServiceName = "GrpcFiles.Files";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileRequest> __Marshaller_OpenFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileReply> __Marshaller_OpenFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadRequest> __Marshaller_ReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadReply> __Marshaller_ReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileRequest> __Marshaller_CloseFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileReply> __Marshaller_CloseFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsRequest> __Marshaller_ExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsReply> __Marshaller_ExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsRequest> __Marshaller_DirectoryExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsReply> __Marshaller_DirectoryExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesRequest> __Marshaller_GetFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesReply> __Marshaller_GetFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsRequest> __Marshaller_GetFilesWithOptionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsReply> __Marshaller_GetFilesWithOptionsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesRequest> __Marshaller_GetDirectoriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesReply> __Marshaller_GetDirectoriesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteRequest> __Marshaller_WriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteReply> __Marshaller_WriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectRequest> __Marshaller_InitializeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectReply> __Marshaller_InitializeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectRequest> __Marshaller_DownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectReply> __Marshaller_DownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectRequest> __Marshaller_FinalizeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Marshaller_FinalizeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoRequest> __Marshaller_InitializeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoReply> __Marshaller_InitializeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoRequest> __Marshaller_DownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoReply> __Marshaller_DownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoRequest> __Marshaller_FinalizeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Marshaller_FinalizeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvRequest> __Marshaller_InitializeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvReply> __Marshaller_InitializeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvRequest> __Marshaller_ReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvReply> __Marshaller_ReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvRequest> __Marshaller_FinalizeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvReply> __Marshaller_FinalizeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvRequest> __Marshaller_WriteCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvReply> __Marshaller_WriteCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedRequest> __Marshaller_CheckCsvLastModifiedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Marshaller_CheckCsvLastModifiedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringRequest> __Marshaller_XmlReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringReply> __Marshaller_XmlReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryRequest> __Marshaller_XmlReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryReply> __Marshaller_XmlReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesRequest> __Marshaller_XmlReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesReply> __Marshaller_XmlReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringRequest> __Marshaller_XmlWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringReply> __Marshaller_XmlWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryRequest> __Marshaller_XmlWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryReply> __Marshaller_XmlWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringRequest> __Marshaller_JsonReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringReply> __Marshaller_JsonReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryRequest> __Marshaller_JsonReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryReply> __Marshaller_JsonReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesRequest> __Marshaller_JsonReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesReply> __Marshaller_JsonReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringRequest> __Marshaller_JsonWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringReply> __Marshaller_JsonWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryRequest> __Marshaller_JsonWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryReply> __Marshaller_JsonWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryReply.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply> __Method_OpenFile = new grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OpenFile",
        __Marshaller_OpenFileRequest,
        __Marshaller_OpenFileReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply> __Method_Read = new grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Read",
        __Marshaller_ReadRequest,
        __Marshaller_ReadReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply> __Method_CloseFile = new grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CloseFile",
        __Marshaller_CloseFileRequest,
        __Marshaller_CloseFileReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply> __Method_Exists = new grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Exists",
        __Marshaller_ExistsRequest,
        __Marshaller_ExistsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply> __Method_DirectoryExists = new grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DirectoryExists",
        __Marshaller_DirectoryExistsRequest,
        __Marshaller_DirectoryExistsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply> __Method_GetFiles = new grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFiles",
        __Marshaller_GetFilesRequest,
        __Marshaller_GetFilesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply> __Method_GetFilesWithOptions = new grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFilesWithOptions",
        __Marshaller_GetFilesWithOptionsRequest,
        __Marshaller_GetFilesWithOptionsReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply> __Method_GetDirectories = new grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDirectories",
        __Marshaller_GetDirectoriesRequest,
        __Marshaller_GetDirectoriesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply> __Method_Write = new grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Write",
        __Marshaller_WriteRequest,
        __Marshaller_WriteReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply> __Method_InitializeDownloadProject = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadProject",
        __Marshaller_InitializeDownloadProjectRequest,
        __Marshaller_InitializeDownloadProjectReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply> __Method_DownloadProject = new grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadProject",
        __Marshaller_DownloadProjectRequest,
        __Marshaller_DownloadProjectReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Method_FinalizeDownloadProject = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadProject",
        __Marshaller_FinalizeDownloadProjectRequest,
        __Marshaller_FinalizeDownloadProjectReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply> __Method_InitializeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadVideo",
        __Marshaller_InitializeDownloadVideoRequest,
        __Marshaller_InitializeDownloadVideoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply> __Method_DownloadVideo = new grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadVideo",
        __Marshaller_DownloadVideoRequest,
        __Marshaller_DownloadVideoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Method_FinalizeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadVideo",
        __Marshaller_FinalizeDownloadVideoRequest,
        __Marshaller_FinalizeDownloadVideoReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply> __Method_InitializeReadCsv = new grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeReadCsv",
        __Marshaller_InitializeReadCsvRequest,
        __Marshaller_InitializeReadCsvReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply> __Method_ReadCsv = new grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadCsv",
        __Marshaller_ReadCsvRequest,
        __Marshaller_ReadCsvReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply> __Method_FinalizeReadCsv = new grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeReadCsv",
        __Marshaller_FinalizeReadCsvRequest,
        __Marshaller_FinalizeReadCsvReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply> __Method_WriteCsv = new grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "WriteCsv",
        __Marshaller_WriteCsvRequest,
        __Marshaller_WriteCsvReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Method_CheckCsvLastModified = new grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckCsvLastModified",
        __Marshaller_CheckCsvLastModifiedRequest,
        __Marshaller_CheckCsvLastModifiedReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply> __Method_XmlReadString = new grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadString",
        __Marshaller_XmlReadStringRequest,
        __Marshaller_XmlReadStringReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply> __Method_XmlReadDictionary = new grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadDictionary",
        __Marshaller_XmlReadDictionaryRequest,
        __Marshaller_XmlReadDictionaryReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply> __Method_XmlReadNodes = new grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadNodes",
        __Marshaller_XmlReadNodesRequest,
        __Marshaller_XmlReadNodesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply> __Method_XmlWriteString = new grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteString",
        __Marshaller_XmlWriteStringRequest,
        __Marshaller_XmlWriteStringReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply> __Method_XmlWriteDictionary = new grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteDictionary",
        __Marshaller_XmlWriteDictionaryRequest,
        __Marshaller_XmlWriteDictionaryReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply> __Method_JsonReadString = new grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadString",
        __Marshaller_JsonReadStringRequest,
        __Marshaller_JsonReadStringReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply> __Method_JsonReadDictionary = new grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadDictionary",
        __Marshaller_JsonReadDictionaryRequest,
        __Marshaller_JsonReadDictionaryReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply> __Method_JsonReadNodes = new grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadNodes",
        __Marshaller_JsonReadNodesRequest,
        __Marshaller_JsonReadNodesReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply> __Method_JsonWriteString = new grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteString",
        __Marshaller_JsonWriteStringRequest,
        __Marshaller_JsonWriteStringReply);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply> __Method_JsonWriteDictionary = new grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteDictionary",
        __Marshaller_JsonWriteDictionaryRequest,
        __Marshaller_JsonWriteDictionaryReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::GrpcProto.Protos.FilesReflection.Descriptor.Services[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());    
    }

    /// <summary>Base class for server-side implementations of Files</summary>
    [grpc::BindServiceMethod(typeof(Files), "BindService")]
    public abstract partial class FilesBase
    {
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.OpenFileReply> OpenFile(global::GrpcProto.Protos.OpenFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadReply> Read(global::GrpcProto.Protos.ReadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CloseFileReply> CloseFile(global::GrpcProto.Protos.CloseFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ExistsReply> Exists(global::GrpcProto.Protos.ExistsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DirectoryExistsReply> DirectoryExists(global::GrpcProto.Protos.DirectoryExistsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetFilesReply> GetFiles(global::GrpcProto.Protos.GetFilesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetFilesWithOptionsReply> GetFilesWithOptions(global::GrpcProto.Protos.GetFilesWithOptionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDirectoriesReply> GetDirectories(global::GrpcProto.Protos.GetDirectoriesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.WriteReply> Write(global::GrpcProto.Protos.WriteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeDownloadProjectReply> InitializeDownloadProject(global::GrpcProto.Protos.InitializeDownloadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadProjectReply> DownloadProject(global::GrpcProto.Protos.DownloadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeDownloadProjectReply> FinalizeDownloadProject(global::GrpcProto.Protos.FinalizeDownloadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeDownloadVideoReply> InitializeDownloadVideo(global::GrpcProto.Protos.InitializeDownloadVideoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadVideoReply> DownloadVideo(global::GrpcProto.Protos.DownloadVideoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeDownloadVideoReply> FinalizeDownloadVideo(global::GrpcProto.Protos.FinalizeDownloadVideoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeReadCsvReply> InitializeReadCsv(global::GrpcProto.Protos.InitializeReadCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadCsvReply> ReadCsv(global::GrpcProto.Protos.ReadCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeReadCsvReply> FinalizeReadCsv(global::GrpcProto.Protos.FinalizeReadCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.WriteCsvReply> WriteCsv(global::GrpcProto.Protos.WriteCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CheckCsvLastModifiedReply> CheckCsvLastModified(global::GrpcProto.Protos.CheckCsvLastModifiedRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlReadStringReply> XmlReadString(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonReadStringReply> JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }
    }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public static grpc::ServerServiceDefinition BindService(FilesBase serviceImpl)
      {
        return grpc::ServerServiceDefinition.CreateBuilder()
            .AddMethod(__Method_OpenFile, serviceImpl.OpenFile)
            .AddMethod(__Method_Read, serviceImpl.Read)
            .AddMethod(__Method_CloseFile, serviceImpl.CloseFile)
            .AddMethod(__Method_Exists, serviceImpl.Exists)
            .AddMethod(__Method_DirectoryExists, serviceImpl.DirectoryExists)
            .AddMethod(__Method_GetFiles, serviceImpl.GetFiles)
            .AddMethod(__Method_GetFilesWithOptions, serviceImpl.GetFilesWithOptions)
            .AddMethod(__Method_GetDirectories, serviceImpl.GetDirectories)
            .AddMethod(__Method_Write, serviceImpl.Write)
            .AddMethod(__Method_InitializeDownloadProject, serviceImpl.InitializeDownloadProject)
            .AddMethod(__Method_DownloadProject, serviceImpl.DownloadProject)
            .AddMethod(__Method_FinalizeDownloadProject, serviceImpl.FinalizeDownloadProject)
            .AddMethod(__Method_InitializeDownloadVideo, serviceImpl.InitializeDownloadVideo)
            .AddMethod(__Method_DownloadVideo, serviceImpl.DownloadVideo)
            .AddMethod(__Method_FinalizeDownloadVideo, serviceImpl.FinalizeDownloadVideo)
            .AddMethod(__Method_InitializeReadCsv, serviceImpl.InitializeReadCsv)
            .AddMethod(__Method_ReadCsv, serviceImpl.ReadCsv)
            .AddMethod(__Method_FinalizeReadCsv, serviceImpl.FinalizeReadCsv)
            .AddMethod(__Method_WriteCsv, serviceImpl.WriteCsv)
            .AddMethod(__Method_CheckCsvLastModified, serviceImpl.CheckCsvLastModified)
            .AddMethod(__Method_XmlReadString, serviceImpl.XmlReadString)
            .AddMethod(__Method_XmlReadDictionary, serviceImpl.XmlReadDictionary)
            .AddMethod(__Method_XmlReadNodes, serviceImpl.XmlReadNodes)
            .AddMethod(__Method_XmlWriteString, serviceImpl.XmlWriteString)
            .AddMethod(__Method_XmlWriteDictionary, serviceImpl.XmlWriteDictionary)
            .AddMethod(__Method_JsonReadString, serviceImpl.JsonReadString)
            .AddMethod(__Method_JsonReadDictionary, serviceImpl.JsonReadDictionary)
            .AddMethod(__Method_JsonReadNodes, serviceImpl.JsonReadNodes)
            .AddMethod(__Method_JsonWriteString, serviceImpl.JsonWriteString)
            .AddMethod(__Method_JsonWriteDictionary, serviceImpl.JsonWriteDictionary).Build();
      }
  }
}
