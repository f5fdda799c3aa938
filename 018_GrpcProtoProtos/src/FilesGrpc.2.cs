#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Files
  {
    /// <summary>
    /// Forms the service half of each call's full path in gRPC's "/service/method" form, so the
    /// Exists call travels as "/files.Files/Exists". Changing this string renames all 30 paths at
    /// once, and a peer that still expects the old name answers every call with an unimplemented
    /// status.
    /// </summary>
    static readonly string __ServiceName = "files.Files";

    /// <summary>
    /// Marshaller for the Exists request. Serialization goes through the shared
    /// __Helper_SerializeMessage. Deserialization hands the received payload, as a read-only byte
    /// sequence, straight to this message type's protobuf parser. A payload that does not decode as
    /// this type makes ParseFrom throw, so a corrupt message fails the call rather than producing a
    /// half-filled object. An empty payload parses to a message with every field at its default.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsRequest> __Marshaller_ExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ExistsRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// Reply counterpart of the marshaller above. All 60 marshallers in this block share that shape
    /// and differ only in the message type, which appears twice per line: once in the field type
    /// and once in the parser. Keep the two in step when editing.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsReply> __Marshaller_ExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ExistsReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// Request and reply marshallers for DirectoryExists. These message types are separate from the
    /// Exists pair, so the two calls can change their wire formats independently.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsRequest> __Marshaller_DirectoryExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DirectoryExistsRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsReply> __Marshaller_DirectoryExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DirectoryExistsReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// Marshallers for the Write and Read calls. Each has its own request and reply type rather
    /// than a shared one, so each direction is parsed by its own parser.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteRequest> __Marshaller_WriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.WriteRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteReply> __Marshaller_WriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.WriteReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadRequest> __Marshaller_ReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadReply> __Marshaller_ReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// OpenFile and CloseFile marshallers. Like every marshaller here, they hold no per-call state
    /// and can be used by many calls at the same time.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileRequest> __Marshaller_OpenFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.OpenFileRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileReply> __Marshaller_OpenFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.OpenFileReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileRequest> __Marshaller_CloseFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CloseFileRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileReply> __Marshaller_CloseFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CloseFileReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// CheckCsvLastModified marshallers, followed by the three pairs for InitializeReadCsv, ReadCsv
    /// and FinalizeReadCsv. Each of these four calls has its own request and reply type.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedRequest> __Marshaller_CheckCsvLastModifiedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckCsvLastModifiedRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Marshaller_CheckCsvLastModifiedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.CheckCsvLastModifiedReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvRequest> __Marshaller_InitializeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeReadCsvRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvReply> __Marshaller_InitializeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeReadCsvReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvRequest> __Marshaller_ReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadCsvRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvReply> __Marshaller_ReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.ReadCsvReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvRequest> __Marshaller_FinalizeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeReadCsvRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvReply> __Marshaller_FinalizeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeReadCsvReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// Marshallers for GetFilesWithOptions, GetFiles and GetDirectories, one request and one reply
    /// type each.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsRequest> __Marshaller_GetFilesWithOptionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetFilesWithOptionsRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsReply> __Marshaller_GetFilesWithOptionsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetFilesWithOptionsReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesRequest> __Marshaller_GetFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetFilesRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesReply> __Marshaller_GetFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetFilesReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesRequest> __Marshaller_GetDirectoriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetDirectoriesRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesReply> __Marshaller_GetDirectoriesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.GetDirectoriesReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// Xml and Json marshallers come in matching pairs: ReadNodes here, then ReadString,
    /// WriteString, ReadDictionary and WriteDictionary. Each format in each pair has its own
    /// message types.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesRequest> __Marshaller_XmlReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlReadNodesRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesReply> __Marshaller_XmlReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlReadNodesReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesRequest> __Marshaller_JsonReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonReadNodesRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesReply> __Marshaller_JsonReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonReadNodesReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// String read and write marshallers for the Xml and Json variants. They follow the same
    /// parse-from-payload pattern as every other marshaller in this block.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringRequest> __Marshaller_XmlReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlReadStringRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringReply> __Marshaller_XmlReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlReadStringReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringRequest> __Marshaller_JsonReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonReadStringRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringReply> __Marshaller_JsonReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonReadStringReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringRequest> __Marshaller_XmlWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlWriteStringRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringReply> __Marshaller_XmlWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlWriteStringReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringRequest> __Marshaller_JsonWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonWriteStringRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringReply> __Marshaller_JsonWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonWriteStringReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// Dictionary read and write marshallers for Xml and Json. Four calls give eight message types.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryRequest> __Marshaller_XmlReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlReadDictionaryRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryReply> __Marshaller_XmlReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlReadDictionaryReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryRequest> __Marshaller_JsonReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonReadDictionaryRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryReply> __Marshaller_JsonReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonReadDictionaryReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryRequest> __Marshaller_XmlWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlWriteDictionaryRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryReply> __Marshaller_XmlWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.XmlWriteDictionaryReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryRequest> __Marshaller_JsonWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonWriteDictionaryRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryReply> __Marshaller_JsonWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.JsonWriteDictionaryReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// DownloadProject marshallers plus those for its Initialize and Finalize companions, three
    /// request and reply pairs in all.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectRequest> __Marshaller_DownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DownloadProjectRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectReply> __Marshaller_DownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DownloadProjectReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectRequest> __Marshaller_InitializeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeDownloadProjectRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectReply> __Marshaller_InitializeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeDownloadProjectReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectRequest> __Marshaller_FinalizeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeDownloadProjectRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Marshaller_FinalizeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeDownloadProjectReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// DownloadVideo marshallers plus its Initialize and Finalize companions, laid out the same way
    /// as the project trio above.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoRequest> __Marshaller_DownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DownloadVideoRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoReply> __Marshaller_DownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.DownloadVideoReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoRequest> __Marshaller_InitializeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeDownloadVideoRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoReply> __Marshaller_InitializeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.InitializeDownloadVideoReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoRequest> __Marshaller_FinalizeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeDownloadVideoRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Marshaller_FinalizeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.FinalizeDownloadVideoReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    /// <summary>
    /// Last marshaller pair, for WriteCsv. It must stay above __Method_WriteCsv, which reads it
    /// during type initialization.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvRequest> __Marshaller_WriteCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.WriteCsvRequest.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvReply> __Marshaller_WriteCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => global::GrpcProto.Protos.WriteCsvReply.Parser.ParseFrom(context.PayloadAsReadOnlySequence()));

    /// <summary>
    /// Descriptor for the "Exists" call. MethodType.Unary means one request message and one reply
    /// message per call, with no streaming in either direction, and all 30 descriptors here use it.
    /// The name string travels on the wire, not the field name, so it must match the serving side's
    /// name exactly, case included. C# runs static initializers in textual order within this file,
    /// so moving a __Method_ field above a marshaller it reads would hand it null.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply> __Method_Exists = new grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Exists",
        __Marshaller_ExistsRequest,
        __Marshaller_ExistsReply);

    /// <summary>
    /// Same shape as __Method_Exists, for "DirectoryExists". Its full path is
    /// "/files.Files/DirectoryExists".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply> __Method_DirectoryExists = new grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DirectoryExists",
        __Marshaller_DirectoryExistsRequest,
        __Marshaller_DirectoryExistsReply);

    /// <summary>
    /// Unary "Write" call built from the WriteRequest and WriteReply marshallers. The whole request
    /// is one message, serialized in a single pass before it is sent.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply> __Method_Write = new grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Write",
        __Marshaller_WriteRequest,
        __Marshaller_WriteReply);

    /// <summary>
    /// Unary "Read" call. The reply arrives as one message, so whatever it carries is parsed by one
    /// ParseFrom over the full payload.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply> __Method_Read = new grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Read",
        __Marshaller_ReadRequest,
        __Marshaller_ReadReply);

    /// <summary>
    /// Unary "OpenFile" call. The descriptor keeps no per-call state, so any link between this call
    /// and "CloseFile" lives only in the messages and in the code that sends them.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply> __Method_OpenFile = new grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OpenFile",
        __Marshaller_OpenFileRequest,
        __Marshaller_OpenFileReply);

    /// <summary>
    /// Unary "CloseFile" call, built from the CloseFile marshaller pair.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply> __Method_CloseFile = new grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CloseFile",
        __Marshaller_CloseFileRequest,
        __Marshaller_CloseFileReply);

    /// <summary>
    /// Unary "CheckCsvLastModified" call with its own request and reply marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Method_CheckCsvLastModified = new grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckCsvLastModified",
        __Marshaller_CheckCsvLastModifiedRequest,
        __Marshaller_CheckCsvLastModifiedReply);

    /// <summary>
    /// First of three CSV descriptors named Initialize, Read and Finalize. Each is an independent
    /// unary call, and nothing at this level orders them or carries a session between them. If an
    /// order is needed, the callers and the service must keep it.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply> __Method_InitializeReadCsv = new grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeReadCsv",
        __Marshaller_InitializeReadCsvRequest,
        __Marshaller_InitializeReadCsvReply);

    /// <summary>
    /// Unary "ReadCsv" call. Each call is a separate request and reply, so reading in several steps
    /// takes several calls, each with its own round trip.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply> __Method_ReadCsv = new grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadCsv",
        __Marshaller_ReadCsvRequest,
        __Marshaller_ReadCsvReply);

    /// <summary>
    /// Unary "FinalizeReadCsv" call, last of the CSV read trio.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply> __Method_FinalizeReadCsv = new grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeReadCsv",
        __Marshaller_FinalizeReadCsvRequest,
        __Marshaller_FinalizeReadCsvReply);

    /// <summary>
    /// Unary "GetFilesWithOptions" call. Its message types differ from those of "GetFiles", so the
    /// two calls keep separate wire formats.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply> __Method_GetFilesWithOptions = new grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFilesWithOptions",
        __Marshaller_GetFilesWithOptionsRequest,
        __Marshaller_GetFilesWithOptionsReply);

    /// <summary>
    /// Unary "GetFiles" call using the GetFiles marshaller pair.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply> __Method_GetFiles = new grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFiles",
        __Marshaller_GetFilesRequest,
        __Marshaller_GetFilesReply);

    /// <summary>
    /// Unary "GetDirectories" call using its own request and reply marshallers.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply> __Method_GetDirectories = new grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDirectories",
        __Marshaller_GetDirectoriesRequest,
        __Marshaller_GetDirectoriesReply);

    /// <summary>
    /// Unary "XmlReadNodes" call. Each Xml descriptor from here down has a Json twin with separate
    /// message types, so changing one format's messages leaves the other's untouched.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply> __Method_XmlReadNodes = new grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadNodes",
        __Marshaller_XmlReadNodesRequest,
        __Marshaller_XmlReadNodesReply);

    /// <summary>
    /// Unary "JsonReadNodes" call, the Json twin of "XmlReadNodes".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply> __Method_JsonReadNodes = new grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadNodes",
        __Marshaller_JsonReadNodesRequest,
        __Marshaller_JsonReadNodesReply);

    /// <summary>
    /// Unary "XmlReadString" call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply> __Method_XmlReadString = new grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadString",
        __Marshaller_XmlReadStringRequest,
        __Marshaller_XmlReadStringReply);

    /// <summary>
    /// Unary "JsonReadString" call, the Json twin of the descriptor above.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply> __Method_JsonReadString = new grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadString",
        __Marshaller_JsonReadStringRequest,
        __Marshaller_JsonReadStringReply);

    /// <summary>
    /// Unary "XmlWriteString" call. The whole write request travels as a single message.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply> __Method_XmlWriteString = new grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteString",
        __Marshaller_XmlWriteStringRequest,
        __Marshaller_XmlWriteStringReply);

    /// <summary>
    /// Unary "JsonWriteString" call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply> __Method_JsonWriteString = new grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteString",
        __Marshaller_JsonWriteStringRequest,
        __Marshaller_JsonWriteStringReply);

    /// <summary>
    /// Unary "XmlReadDictionary" call. The reply comes back whole in one message, not as a stream
    /// of entries.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply> __Method_XmlReadDictionary = new grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadDictionary",
        __Marshaller_XmlReadDictionaryRequest,
        __Marshaller_XmlReadDictionaryReply);

    /// <summary>
    /// Unary "JsonReadDictionary" call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply> __Method_JsonReadDictionary = new grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadDictionary",
        __Marshaller_JsonReadDictionaryRequest,
        __Marshaller_JsonReadDictionaryReply);

    /// <summary>
    /// Unary "XmlWriteDictionary" call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply> __Method_XmlWriteDictionary = new grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteDictionary",
        __Marshaller_XmlWriteDictionaryRequest,
        __Marshaller_XmlWriteDictionaryReply);

    /// <summary>
    /// Unary "JsonWriteDictionary" call, the last of the Xml and Json pairs.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply> __Method_JsonWriteDictionary = new grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteDictionary",
        __Marshaller_JsonWriteDictionaryRequest,
        __Marshaller_JsonWriteDictionaryReply);

    /// <summary>
    /// Unary "DownloadProject" call. Like the CSV reads, it has Initialize and Finalize companions
    /// below, and each of the three is a standalone unary descriptor that shares no state with the
    /// others.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply> __Method_DownloadProject = new grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadProject",
        __Marshaller_DownloadProjectRequest,
        __Marshaller_DownloadProjectReply);

    /// <summary>
    /// Unary "InitializeDownloadProject" call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply> __Method_InitializeDownloadProject = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadProject",
        __Marshaller_InitializeDownloadProjectRequest,
        __Marshaller_InitializeDownloadProjectReply);

    /// <summary>
    /// Unary "FinalizeDownloadProject" call, last of the project download trio.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Method_FinalizeDownloadProject = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadProject",
        __Marshaller_FinalizeDownloadProjectRequest,
        __Marshaller_FinalizeDownloadProjectReply);

    /// <summary>
    /// Unary "DownloadVideo" call. Each call moves one reply message, so a transfer in several
    /// parts takes repeated calls.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply> __Method_DownloadVideo = new grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadVideo",
        __Marshaller_DownloadVideoRequest,
        __Marshaller_DownloadVideoReply);

    /// <summary>
    /// Unary "InitializeDownloadVideo" call.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply> __Method_InitializeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadVideo",
        __Marshaller_InitializeDownloadVideoRequest,
        __Marshaller_InitializeDownloadVideoReply);

    /// <summary>
    /// Unary "FinalizeDownloadVideo" call, last of the video download trio.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Method_FinalizeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadVideo",
        __Marshaller_FinalizeDownloadVideoRequest,
        __Marshaller_FinalizeDownloadVideoReply);

    /// <summary>
    /// Last descriptor, the unary "WriteCsv" call. Its marshallers are the final pair in the block
    /// above, declared earlier in this file, so both are set when this initializer runs.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply> __Method_WriteCsv = new grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "WriteCsv",
        __Marshaller_WriteCsvRequest,
        __Marshaller_WriteCsvReply);

  }
}
#endregion
