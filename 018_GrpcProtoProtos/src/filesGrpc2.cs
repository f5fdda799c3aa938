#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  ///The filestream service definition.
  /// </summary>
  public static partial class Files
  {
    /// <summary>
    /// Each descriptor pairs the wire name with request and reply marshallers. The string passed
    /// in, together with __ServiceName, forms the route a client calls, so renaming it breaks
    /// existing clients even when the C# member keeps its name. All methods in this service are
    /// Unary, meaning one request and one reply per call, with no streaming.
    /// </summary>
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

    /// <summary>
    /// This method is separate from GetFiles so that adding options does not change the GetFiles
    /// request shape for clients that already use it.
    /// </summary>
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

    /// <summary>
    /// The project download is split into three unary calls: initialize, then one call per chunk,
    /// then finalize. Any state that carries over between these calls has to live in the server
    /// implementation, because the contract itself holds none.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply> __Method_InitializeDownloadProject = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadProject",
        __Marshaller_InitializeDownloadProjectRequest,
        __Marshaller_InitializeDownloadProjectReply);

    /// <summary>
    /// A single unary reply carries a single chunk. A client therefore calls this repeatedly
    /// between InitializeDownloadProject and FinalizeDownloadProject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply> __Method_DownloadProject = new grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadProject",
        __Marshaller_DownloadProjectRequest,
        __Marshaller_DownloadProjectReply);

    /// <summary>
    /// This call closes the sequence that InitializeDownloadProject opened. A client that stops
    /// partway and never calls it leaves the release of any server-side state up to the
    /// implementation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Method_FinalizeDownloadProject = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadProject",
        __Marshaller_FinalizeDownloadProjectRequest,
        __Marshaller_FinalizeDownloadProjectReply);

    /// <summary>
    /// The video download follows the same initialize, download, finalize sequence as the project
    /// download.
    /// </summary>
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

    /// <summary>
    /// CSV reading follows the same three-step pattern: first InitializeReadCsv, then repeated
    /// ReadCsv calls, then FinalizeReadCsv.
    /// </summary>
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

    /// <summary>
    /// A client can call this before re-reading a CSV file, to learn whether it has changed. The
    /// comparison itself is defined by the server implementation.
    /// </summary>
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

    /// <summary>
    /// For the XML node read, the handler summary says an empty XML is returned when no nodes are
    /// found, not an error.
    /// </summary>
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

    /// <summary>
    /// For the JSON node read, the handler summary says the result may be incomplete JSON when the
    /// requested node order is not sequential. Callers should not assume the reply always parses as
    /// whole JSON.
    /// </summary>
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
      // Services[0] assumes that Files is the first, and here the only, service declared in the
      // proto file behind FilesReflection. If another service is declared ahead of it, this
      // descriptor points at the wrong service.
      get { return global::GrpcProto.Protos.FilesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Files</summary>
    [grpc::BindServiceMethod(typeof(Files), "BindService")]
    public abstract partial class FilesBase
    {
      /// <summary>
      ///Open a file.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.OpenFileReply> OpenFile(global::GrpcProto.Protos.OpenFileRequest request, grpc::ServerCallContext context)
      {
        // Every handler in FilesBase returns the Unimplemented status until a derived class
        // overrides it. Because of that, a client calling a method the server never overrode gets
        // a clean gRPC error instead of a crash. The empty detail string means the status code
        // alone tells the client what happened.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read from an open file.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadReply> Read(global::GrpcProto.Protos.ReadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Close an open file.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CloseFileReply> CloseFile(global::GrpcProto.Protos.CloseFileRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Check if a file exists in a specified local path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ExistsReply> Exists(global::GrpcProto.Protos.ExistsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Check if a directory exists in a specified local path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DirectoryExistsReply> DirectoryExists(global::GrpcProto.Protos.DirectoryExistsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Get files path in local path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetFilesReply> GetFiles(global::GrpcProto.Protos.GetFilesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Get files path in local path with given options.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetFilesWithOptionsReply> GetFilesWithOptions(global::GrpcProto.Protos.GetFilesWithOptionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Get directories in path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetDirectoriesReply> GetDirectories(global::GrpcProto.Protos.GetDirectoriesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Write on a local path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.WriteReply> Write(global::GrpcProto.Protos.WriteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Initialize downloading a front-end project from the gRPC Server as a zip file.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeDownloadProjectReply> InitializeDownloadProject(global::GrpcProto.Protos.InitializeDownloadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Download a front-end project zip file from the gRPC Server.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadProjectReply> DownloadProject(global::GrpcProto.Protos.DownloadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Finalize downloading a front-end project zip file from the gRPC Server.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeDownloadProjectReply> FinalizeDownloadProject(global::GrpcProto.Protos.FinalizeDownloadProjectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Initialize downloading a local video file from the gRPC Server.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeDownloadVideoReply> InitializeDownloadVideo(global::GrpcProto.Protos.InitializeDownloadVideoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Download a local video file from the gRPC Server.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DownloadVideoReply> DownloadVideo(global::GrpcProto.Protos.DownloadVideoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Finalize downloading a local video file from the gRPC Server.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeDownloadVideoReply> FinalizeDownloadVideo(global::GrpcProto.Protos.FinalizeDownloadVideoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Initialize reading CSV content from local file path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeReadCsvReply> InitializeReadCsv(global::GrpcProto.Protos.InitializeReadCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read CSV content from local file path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadCsvReply> ReadCsv(global::GrpcProto.Protos.ReadCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Finalize reading CSV content from local file path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeReadCsvReply> FinalizeReadCsv(global::GrpcProto.Protos.FinalizeReadCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Write CSV content to local file path.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.WriteCsvReply> WriteCsv(global::GrpcProto.Protos.WriteCsvRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Check CSV modification date.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CheckCsvLastModifiedReply> CheckCsvLastModified(global::GrpcProto.Protos.CheckCsvLastModifiedRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read XML as a string.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlReadStringReply> XmlReadString(global::GrpcProto.Protos.XmlReadStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read all XML as a dictionary from xml root.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlReadDictionaryReply> XmlReadDictionary(global::GrpcProto.Protos.XmlReadDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read specific XML node(s) as a dictionary by order and returns an empty XML if nodes not found.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlReadNodesReply> XmlReadNodes(global::GrpcProto.Protos.XmlReadNodesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Write XML from a string.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlWriteStringReply> XmlWriteString(global::GrpcProto.Protos.XmlWriteStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Write XML from a dictionary.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.XmlWriteDictionaryReply> XmlWriteDictionary(global::GrpcProto.Protos.XmlWriteDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read JSON as a string.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonReadStringReply> JsonReadString(global::GrpcProto.Protos.JsonReadStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read all JSON object as a dictionary.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonReadDictionaryReply> JsonReadDictionary(global::GrpcProto.Protos.JsonReadDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Read specific JSON node(s) as a dictionary.
      /// Returns an incomplete JSON when dropped node order is not sequential.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonReadNodesReply> JsonReadNodes(global::GrpcProto.Protos.JsonReadNodesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Write JSON from a string.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonWriteStringReply> JsonWriteString(global::GrpcProto.Protos.JsonWriteStringRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///Write JSON from a dictionary.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.JsonWriteDictionaryReply> JsonWriteDictionary(global::GrpcProto.Protos.JsonWriteDictionaryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(FilesBase serviceImpl)
    {
      // The method set here must stay in step with the static __Method_ fields and with the second
      // BindService overload below. A method added to one list but not the other is served by one
      // hosting path and reported as unimplemented by the other.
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

    /// <summary>Register the server-side implementation of the Files service to a gRPC server.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, FilesBase serviceImpl)
    {
      // When serviceImpl is null, each method is still registered, but with a null handler; this
      // lets a binder collect method descriptors without a live implementation. Every handler is
      // built here from a bound method group, so calling this with a null serviceImpl never
      // dereferences it.
      serviceBinder.AddMethod(__Method_OpenFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply>(serviceImpl.OpenFile));
      serviceBinder.AddMethod(__Method_Read, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply>(serviceImpl.Read));
      serviceBinder.AddMethod(__Method_CloseFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply>(serviceImpl.CloseFile));
      serviceBinder.AddMethod(__Method_Exists, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply>(serviceImpl.Exists));
      serviceBinder.AddMethod(__Method_DirectoryExists, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply>(serviceImpl.DirectoryExists));
      serviceBinder.AddMethod(__Method_GetFiles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply>(serviceImpl.GetFiles));
      serviceBinder.AddMethod(__Method_GetFilesWithOptions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply>(serviceImpl.GetFilesWithOptions));
      serviceBinder.AddMethod(__Method_GetDirectories, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply>(serviceImpl.GetDirectories));
      serviceBinder.AddMethod(__Method_Write, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply>(serviceImpl.Write));
      serviceBinder.AddMethod(__Method_InitializeDownloadProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(serviceImpl.InitializeDownloadProject));
      serviceBinder.AddMethod(__Method_DownloadProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(serviceImpl.DownloadProject));
      serviceBinder.AddMethod(__Method_FinalizeDownloadProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(serviceImpl.FinalizeDownloadProject));
      serviceBinder.AddMethod(__Method_InitializeDownloadVideo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply>(serviceImpl.InitializeDownloadVideo));
      serviceBinder.AddMethod(__Method_DownloadVideo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply>(serviceImpl.DownloadVideo));
      serviceBinder.AddMethod(__Method_FinalizeDownloadVideo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply>(serviceImpl.FinalizeDownloadVideo));
      serviceBinder.AddMethod(__Method_InitializeReadCsv, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply>(serviceImpl.InitializeReadCsv));
      serviceBinder.AddMethod(__Method_ReadCsv, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply>(serviceImpl.ReadCsv));
      serviceBinder.AddMethod(__Method_FinalizeReadCsv, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply>(serviceImpl.FinalizeReadCsv));
      serviceBinder.AddMethod(__Method_WriteCsv, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply>(serviceImpl.WriteCsv));
      serviceBinder.AddMethod(__Method_CheckCsvLastModified, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply>(serviceImpl.CheckCsvLastModified));
      serviceBinder.AddMethod(__Method_XmlReadString, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(serviceImpl.XmlReadString));
      serviceBinder.AddMethod(__Method_XmlReadDictionary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(serviceImpl.XmlReadDictionary));
      serviceBinder.AddMethod(__Method_XmlReadNodes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(serviceImpl.XmlReadNodes));
      serviceBinder.AddMethod(__Method_XmlWriteString, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(serviceImpl.XmlWriteString));
      serviceBinder.AddMethod(__Method_XmlWriteDictionary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(serviceImpl.XmlWriteDictionary));
      serviceBinder.AddMethod(__Method_JsonReadString, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(serviceImpl.JsonReadString));
      serviceBinder.AddMethod(__Method_JsonReadDictionary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(serviceImpl.JsonReadDictionary));
      serviceBinder.AddMethod(__Method_JsonReadNodes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(serviceImpl.JsonReadNodes));
      serviceBinder.AddMethod(__Method_JsonWriteString, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(serviceImpl.JsonWriteString));
      serviceBinder.AddMethod(__Method_JsonWriteDictionary, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(serviceImpl.JsonWriteDictionary));
    }

  }
}
#endregion
