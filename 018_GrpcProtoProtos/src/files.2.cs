#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  public abstract partial class Files {
    /// <summary>
    /// This is the first half of every method's full name, which gRPC forms as "/" + service + "/"
    /// + method; for example, Read is called as /files.Files/Read. It must equal the
    /// package-qualified service name the server registers. If the two differ, none of the 30
    /// methods below finds a match on the server, and calls fail with an Unimplemented status.
    /// </summary>
    static readonly string __ServiceName = "files.Files";

    /// <summary>
    /// The shared serializer is paired with a deserializer lambda that passes the incoming context
    /// and ReadRequest.Parser to __Helper_DeserializeMessage. The same pattern repeats for every
    /// message type below, with only the type and its Parser changing. The lambda captures nothing
    /// per call, so one marshaller instance, built once when the type initializes, serves every
    /// call.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadRequest> __Marshaller_ReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadReply> __Marshaller_ReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteRequest> __Marshaller_WriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteReply> __Marshaller_WriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsRequest> __Marshaller_GetFilesWithOptionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsReply> __Marshaller_GetFilesWithOptionsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsReply.Parser));
    /// <summary>
    /// The request marshallers for GetFiles, DirectoryExists and Exists sit here, but their reply
    /// marshallers come only after the GetDirectories pair. Descriptors pick marshallers by field
    /// name, so order among marshallers has no effect as long as every one is declared before the
    /// first descriptor.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesRequest> __Marshaller_GetFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsRequest> __Marshaller_DirectoryExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsRequest> __Marshaller_ExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsRequest.Parser));
    /// <summary>
    /// OpenFile and CloseFile each get their own request and reply types. No message type is shared
    /// between operations, so editing one operation's messages leaves the others' marshallers
    /// untouched.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileRequest> __Marshaller_OpenFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileReply> __Marshaller_OpenFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileRequest> __Marshaller_CloseFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileReply> __Marshaller_CloseFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileReply.Parser));
    /// <summary>
    /// Five CSV message pairs start here: a last-modified check, read, write, and the initialize
    /// and finalize pair around reads.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedRequest> __Marshaller_CheckCsvLastModifiedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Marshaller_CheckCsvLastModifiedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvRequest> __Marshaller_ReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvReply> __Marshaller_ReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvRequest> __Marshaller_WriteCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvReply> __Marshaller_WriteCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvRequest> __Marshaller_InitializeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvReply> __Marshaller_InitializeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvRequest> __Marshaller_FinalizeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvReply> __Marshaller_FinalizeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvReply.Parser));
    /// <summary>
    /// The XML and JSON groups mirror each other. Each has five message pairs: read nodes, read
    /// dictionary, read string, write dictionary and write string.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesRequest> __Marshaller_XmlReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesReply> __Marshaller_XmlReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryRequest> __Marshaller_XmlReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryReply> __Marshaller_XmlReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringRequest> __Marshaller_XmlReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringReply> __Marshaller_XmlReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryRequest> __Marshaller_XmlWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryReply> __Marshaller_XmlWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringRequest> __Marshaller_XmlWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringReply> __Marshaller_XmlWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringRequest> __Marshaller_JsonReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringReply> __Marshaller_JsonReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryRequest> __Marshaller_JsonReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryReply> __Marshaller_JsonReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesRequest> __Marshaller_JsonReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesReply> __Marshaller_JsonReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryRequest> __Marshaller_JsonWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryReply> __Marshaller_JsonWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringRequest> __Marshaller_JsonWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringReply> __Marshaller_JsonWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesRequest> __Marshaller_GetDirectoriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesReply> __Marshaller_GetDirectoriesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsReply> __Marshaller_DirectoryExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesReply> __Marshaller_GetFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsReply> __Marshaller_ExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsReply.Parser));
    /// <summary>
    /// Marshallers from here to the end serve the download operations. There are six request and
    /// reply pairs: plain, Initialize and Finalize variants for projects and for videos.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectRequest> __Marshaller_DownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectReply> __Marshaller_DownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoRequest> __Marshaller_DownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoReply> __Marshaller_DownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectRequest> __Marshaller_InitializeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectReply> __Marshaller_InitializeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectRequest> __Marshaller_FinalizeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Marshaller_FinalizeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoRequest> __Marshaller_InitializeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoReply> __Marshaller_InitializeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoRequest> __Marshaller_FinalizeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Marshaller_FinalizeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoReply.Parser));

    /// <summary>
    /// MethodType.Unary means one request message in and one reply message out, with no streaming.
    /// The name string becomes the path /files.Files/GetFilesWithOptions. This field must stay
    /// below both of its marshallers; otherwise their initializers would not yet have run, and the
    /// constructor would receive null.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply> __Method_GetFilesWithOptions = new grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFilesWithOptions",
        __Marshaller_GetFilesWithOptionsRequest,
        __Marshaller_GetFilesWithOptionsReply);

    /// <summary>
    /// GetFiles shares a prefix with the previous descriptor but has a separate path,
    /// /files.Files/GetFiles, and its own types. gRPC matches the whole method name, so the two
    /// never route to each other.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply> __Method_GetFiles = new grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFiles",
        __Marshaller_GetFilesRequest,
        __Marshaller_GetFilesReply);

    /// <summary>
    /// DirectoryExists and Exists use distinct message types. Swapping their marshallers would not
    /// compile, because the Method generic arguments fix the marshaller types each constructor
    /// accepts.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply> __Method_DirectoryExists = new grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DirectoryExists",
        __Marshaller_DirectoryExistsRequest,
        __Marshaller_DirectoryExistsReply);

    /// <summary>
    /// The method name string is not checked against the field name or the message types. Renaming
    /// the string alone changes the wire path and breaks agreement with any peer still calling
    /// Exists.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply> __Method_Exists = new grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Exists",
        __Marshaller_ExistsRequest,
        __Marshaller_ExistsReply);

    /// <summary>
    /// OpenFile and CloseFile are two independent unary calls. Nothing in these descriptors ties a
    /// CloseFile call to an earlier OpenFile call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply> __Method_OpenFile = new grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OpenFile",
        __Marshaller_OpenFileRequest,
        __Marshaller_OpenFileReply);

    /// <summary>
    /// Like every descriptor here, this field is static readonly, so one instance is shared by all
    /// callers for as long as the type is loaded.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply> __Method_CloseFile = new grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CloseFile",
        __Marshaller_CloseFileRequest,
        __Marshaller_CloseFileReply);

    /// <summary>
    /// Read's marshallers are the first two declared in the file, yet its descriptor comes seventh.
    /// Only the rule that marshallers precede descriptors matters, not their relative order.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply> __Method_Read = new grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Read",
        __Marshaller_ReadRequest,
        __Marshaller_ReadReply);

    /// <summary>
    /// Being unary, the whole WriteRequest travels as one message. Its size is therefore bounded by
    /// the maximum message size the channel and server allow.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply> __Method_Write = new grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Write",
        __Marshaller_WriteRequest,
        __Marshaller_WriteReply);

    /// <summary>
    /// The descriptor carries only names and marshallers. Deadlines, headers and cancellation are
    /// supplied per call, so changing them needs no edit to this field.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Method_CheckCsvLastModified = new grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckCsvLastModified",
        __Marshaller_CheckCsvLastModifiedRequest,
        __Marshaller_CheckCsvLastModifiedReply);

    /// <summary>
    /// The path is /files.Files/ReadCsv. gRPC matches method names case-sensitively, so ReadCsv and
    /// readCsv would be different methods.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply> __Method_ReadCsv = new grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadCsv",
        __Marshaller_ReadCsvRequest,
        __Marshaller_ReadCsvReply);

    /// <summary>
    /// WriteCsv has its own WriteCsvReply type even though it is the counterpart of ReadCsv,
    /// because every descriptor here binds exactly one request type and one reply type.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply> __Method_WriteCsv = new grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "WriteCsv",
        __Marshaller_WriteCsvRequest,
        __Marshaller_WriteCsvReply);

    /// <summary>
    /// InitializeReadCsv, ReadCsv and FinalizeReadCsv each get a standalone unary descriptor. Any
    /// order among them is not enforced by these fields.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply> __Method_InitializeReadCsv = new grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeReadCsv",
        __Marshaller_InitializeReadCsvRequest,
        __Marshaller_InitializeReadCsvReply);

    /// <summary>
    /// Like any unary call made with these descriptors, a failed FinalizeReadCsv call surfaces to
    /// the caller as an RpcException carrying a status. The descriptor itself holds no retry or
    /// cleanup logic.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply> __Method_FinalizeReadCsv = new grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeReadCsv",
        __Marshaller_FinalizeReadCsvRequest,
        __Marshaller_FinalizeReadCsvReply);

    /// <summary>
    /// This is the first of five XML descriptors. Their names differ from the JSON five only by the
    /// Xml or Json prefix, and that prefix is what keeps the wire paths apart.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply> __Method_XmlReadNodes = new grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadNodes",
        __Marshaller_XmlReadNodesRequest,
        __Marshaller_XmlReadNodesReply);

    /// <summary>
    /// Whatever the reply carries arrives in a single XmlReadDictionaryReply message, not as a
    /// stream of entries, because the method type is Unary.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply> __Method_XmlReadDictionary = new grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadDictionary",
        __Marshaller_XmlReadDictionaryRequest,
        __Marshaller_XmlReadDictionaryReply);

    /// <summary>
    /// The path is /files.Files/XmlReadString, and the descriptor uses the XmlReadString pair
    /// declared with the other XML marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply> __Method_XmlReadString = new grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadString",
        __Marshaller_XmlReadStringRequest,
        __Marshaller_XmlReadStringReply);

    /// <summary>
    /// Write operations use the same MethodType.Unary as reads. The descriptor has no flag marking
    /// a call as side-effecting, so nothing here tells a write from a read.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply> __Method_XmlWriteDictionary = new grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteDictionary",
        __Marshaller_XmlWriteDictionaryRequest,
        __Marshaller_XmlWriteDictionaryReply);

    /// <summary>
    /// XmlWriteString closes the XML group. Its reply type is separate from
    /// XmlWriteDictionaryReply, so the two writes can return different fields.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply> __Method_XmlWriteString = new grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteString",
        __Marshaller_XmlWriteStringRequest,
        __Marshaller_XmlWriteStringReply);

    /// <summary>
    /// This is the JSON counterpart of XmlReadString. The two share no message types, so a change
    /// to one format's messages leaves the other format's descriptors untouched.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply> __Method_JsonReadString = new grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadString",
        __Marshaller_JsonReadStringRequest,
        __Marshaller_JsonReadStringReply);

    /// <summary>
    /// The JSON read descriptors run string, dictionary, nodes, the reverse of the XML order.
    /// Descriptor order has no effect on the wire.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply> __Method_JsonReadDictionary = new grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadDictionary",
        __Marshaller_JsonReadDictionaryRequest,
        __Marshaller_JsonReadDictionaryReply);

    /// <summary>
    /// Each descriptor holds references to its marshaller fields, not copies, so every call made
    /// with it uses those same marshaller instances.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply> __Method_JsonReadNodes = new grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadNodes",
        __Marshaller_JsonReadNodesRequest,
        __Marshaller_JsonReadNodesReply);

    /// <summary>
    /// The deserializer uses a protobuf Parser, so what crosses the wire is the protobuf encoding
    /// of JsonWriteDictionaryRequest, not JSON text.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply> __Method_JsonWriteDictionary = new grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteDictionary",
        __Marshaller_JsonWriteDictionaryRequest,
        __Marshaller_JsonWriteDictionaryReply);

    /// <summary>
    /// This is the last of the format-specific descriptors; directory listing and download
    /// operations follow.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply> __Method_JsonWriteString = new grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteString",
        __Marshaller_JsonWriteStringRequest,
        __Marshaller_JsonWriteStringReply);

    /// <summary>
    /// GetDirectories' marshallers sit between the JSON pairs and the late reply marshallers for
    /// DirectoryExists, GetFiles and Exists. All of them are still declared before this field.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply> __Method_GetDirectories = new grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDirectories",
        __Marshaller_GetDirectoriesRequest,
        __Marshaller_GetDirectoriesReply);

    /// <summary>
    /// Being unary, the download reply arrives as one DownloadProjectReply message rather than as a
    /// server stream. Its size is bounded by the channel's maximum receive message size.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply> __Method_DownloadProject = new grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadProject",
        __Marshaller_DownloadProjectRequest,
        __Marshaller_DownloadProjectReply);

    /// <summary>
    /// DownloadVideo has the same shape as DownloadProject but its own request and reply types, so
    /// the two can change separately. Its path is /files.Files/DownloadVideo.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply> __Method_DownloadVideo = new grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadVideo",
        __Marshaller_DownloadVideoRequest,
        __Marshaller_DownloadVideoReply);

    /// <summary>
    /// This is one of four Initialize and Finalize descriptors around the download calls. Each is
    /// independent here, so any Initialize, Download, Finalize order is kept outside these fields.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply> __Method_InitializeDownloadProject = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadProject",
        __Marshaller_InitializeDownloadProjectRequest,
        __Marshaller_InitializeDownloadProjectReply);

    /// <summary>
    /// The path is /files.Files/FinalizeDownloadProject. Because the field is static readonly,
    /// changing a method's name or message types means editing this field and rebuilding, not
    /// reassigning at runtime.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Method_FinalizeDownloadProject = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadProject",
        __Marshaller_FinalizeDownloadProjectRequest,
        __Marshaller_FinalizeDownloadProjectReply);

    /// <summary>
    /// This is the video counterpart of InitializeDownloadProject, using its own
    /// InitializeDownloadVideo message pair from among the last marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply> __Method_InitializeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadVideo",
        __Marshaller_InitializeDownloadVideoRequest,
        __Marshaller_InitializeDownloadVideoReply);

    /// <summary>
    /// This is the last descriptor, and its marshallers are the last two fields declared above, so
    /// every marshaller is still initialized before the descriptor that uses it. Each of the 60
    /// marshallers is referenced by exactly one of these 30 descriptors.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Method_FinalizeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadVideo",
        __Marshaller_FinalizeDownloadVideoRequest,
        __Marshaller_FinalizeDownloadVideoReply);

  }
}
#endregion
