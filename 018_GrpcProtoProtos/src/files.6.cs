#pragma warning disable 0214, 0219, 1591
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public static partial class Files {
    /// <summary>
    /// Shared by every method descriptor below. Grpc.Core builds each call's path as "/" + service
    /// name + "/" + call name, so OpenFile travels as "/files.Files/OpenFile". Client and server
    /// must use this exact, case-sensitive string, so a change here has to be made on both sides or
    /// no call resolves. It comes first because static field initializers in one class declaration
    /// run in textual order, and a descriptor created before it would capture null.
    /// </summary>
    static readonly string __ServiceName = "files.Files";

    #region Marshallers
    /// <summary>
    /// Marshallers.Create pairs a serializer delegate with a deserializer delegate. Serializing
    /// needs no knowledge of the concrete type, so one helper serves every message. Deserializing
    /// must build the right type, so each lambda passes the deserialization context together with
    /// that type's static Parser, here OpenFileRequest.Parser. The same shape repeats for all sixty
    /// marshallers, and a new message type needs a field of this form before a method descriptor
    /// can refer to it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileRequest> __Marshaller_OpenFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileRequest.Parser));
    /// <summary>
    /// The reply type gets a marshaller separate from the request's, and the matching descriptor
    /// takes both, request first. Marshaller is generic over its message type, so passing this
    /// reply marshaller where a request marshaller is expected fails to compile, which keeps every
    /// pair in its order.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.OpenFileReply> __Marshaller_OpenFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.OpenFileReply.Parser));
    /// <summary>
    /// Every call in this class has its own request and reply types. As a result, each marshaller
    /// is used by exactly one descriptor, and changing one call's message types touches only that
    /// call's two fields.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadRequest> __Marshaller_ReadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadReply> __Marshaller_ReadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadReply.Parser));
    /// <summary>
    /// The Parser passed here must be CloseFileRequest's own. A parser of another message type
    /// would still compile inside the lambda only if its result converted, and would otherwise be
    /// rejected, so copy-pasting a line without renaming every type in it fails early.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileRequest> __Marshaller_CloseFileRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CloseFileReply> __Marshaller_CloseFileReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CloseFileReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsRequest> __Marshaller_ExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ExistsReply> __Marshaller_ExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ExistsReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsRequest> __Marshaller_DirectoryExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DirectoryExistsReply> __Marshaller_DirectoryExistsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DirectoryExistsReply.Parser));
    /// <summary>
    /// GetFiles and GetFilesWithOptions use different message types, so their marshallers cannot be
    /// swapped. A reply decoded with the wrong Parser would not type-check against the descriptor's
    /// generic arguments.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesRequest> __Marshaller_GetFilesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesReply> __Marshaller_GetFilesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsRequest> __Marshaller_GetFilesWithOptionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetFilesWithOptionsReply> __Marshaller_GetFilesWithOptionsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetFilesWithOptionsReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesRequest> __Marshaller_GetDirectoriesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetDirectoriesReply> __Marshaller_GetDirectoriesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetDirectoriesReply.Parser));
    /// <summary>
    /// Write and its reply are marshalled the same way as every other message. Each request's full
    /// contents are serialized into one message body, with no chunking at this level.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteRequest> __Marshaller_WriteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteReply> __Marshaller_WriteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteReply.Parser));
    /// <summary>
    /// The download-project calls come as three request/reply pairs, for InitializeDownloadProject,
    /// DownloadProject and FinalizeDownloadProject. Nothing in these marshallers or their
    /// descriptors ties the three together or enforces an order between them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectRequest> __Marshaller_InitializeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadProjectReply> __Marshaller_InitializeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectRequest> __Marshaller_DownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadProjectReply> __Marshaller_DownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadProjectReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectRequest> __Marshaller_FinalizeDownloadProjectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Marshaller_FinalizeDownloadProjectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadProjectReply.Parser));
    /// <summary>
    /// The video download calls repeat the project pattern with their own six message types.
    /// Sharing types between the two families would couple their wire formats, and the separate
    /// fields here keep each family's messages independent.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoRequest> __Marshaller_InitializeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDownloadVideoReply> __Marshaller_InitializeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDownloadVideoReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoRequest> __Marshaller_DownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoReply> __Marshaller_DownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoRequest> __Marshaller_FinalizeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Marshaller_FinalizeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoReply.Parser));
    /// <summary>
    /// The CSV calls add WriteCsv and CheckCsvLastModified to the read triple, so the CSV block
    /// holds five request/reply pairs, ten fields in all.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvRequest> __Marshaller_InitializeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvReply> __Marshaller_InitializeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvRequest> __Marshaller_ReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvReply> __Marshaller_ReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvRequest> __Marshaller_FinalizeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvReply> __Marshaller_FinalizeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvRequest> __Marshaller_WriteCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvReply> __Marshaller_WriteCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvReply.Parser));
    /// <summary>
    /// CheckCsvLastModified has dedicated message types like every other call. Its descriptor
    /// therefore cannot be answered with a ReadCsv or WriteCsv reply.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedRequest> __Marshaller_CheckCsvLastModifiedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Marshaller_CheckCsvLastModifiedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedReply.Parser));
    /// <summary>
    /// The XML block holds five operations: ReadNodes, ReadString, ReadDictionary, WriteString and
    /// WriteDictionary, with one request and one reply marshaller each.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesRequest> __Marshaller_XmlReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesReply> __Marshaller_XmlReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringRequest> __Marshaller_XmlReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringReply> __Marshaller_XmlReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryRequest> __Marshaller_XmlReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryReply> __Marshaller_XmlReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringRequest> __Marshaller_XmlWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringReply> __Marshaller_XmlWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryRequest> __Marshaller_XmlWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryReply> __Marshaller_XmlWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryReply.Parser));
    /// <summary>
    /// The JSON block mirrors the XML block one for one, with the same five operation names and the
    /// Json prefix. An operation added to one format has no counterpart in the other unless both
    /// blocks get their own pair of fields.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesRequest> __Marshaller_JsonReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesReply> __Marshaller_JsonReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringRequest> __Marshaller_JsonReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringReply> __Marshaller_JsonReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryRequest> __Marshaller_JsonReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryReply> __Marshaller_JsonReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringRequest> __Marshaller_JsonWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringReply> __Marshaller_JsonWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringReply.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryRequest> __Marshaller_JsonWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryRequest.Parser));
    /// <summary>
    /// Final marshaller. All sixty marshallers are assigned before the first method descriptor
    /// below reads them, because static readonly initializers in one class declaration run top to
    /// bottom.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryReply> __Marshaller_JsonWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryReply.Parser));

    /// <summary>
    /// MethodType.Unary means one request message and one reply message per call, with no streams.
    /// The descriptor's full name becomes "/files.Files/OpenFile". These fields carry no access
    /// modifier, so they are private to Files. The type initializer sets them once, and no code
    /// reassigns them, so concurrent calls all read the same instances.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply> __Method_OpenFile = new grpc::Method<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OpenFile",
        __Marshaller_OpenFileRequest,
        __Marshaller_OpenFileReply);

    /// <summary>
    /// Read is unary, so its result arrives as one whole ReadReply. The size of that single message
    /// is bounded by the receive message size limit in effect on the receiving end, not split
    /// across several replies.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply> __Method_Read = new grpc::Method<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Read",
        __Marshaller_ReadRequest,
        __Marshaller_ReadReply);

    /// <summary>
    /// CloseFile is a separate unary call. Nothing in this descriptor pairs it with an earlier
    /// OpenFile or checks that one took place.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply> __Method_CloseFile = new grpc::Method<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CloseFile",
        __Marshaller_CloseFileRequest,
        __Marshaller_CloseFileReply);

    /// <summary>
    /// A peer that registers no handler for a path answers with an Unimplemented status. Exists and
    /// DirectoryExists are distinct paths, so each must be registered on its own.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply> __Method_Exists = new grpc::Method<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Exists",
        __Marshaller_ExistsRequest,
        __Marshaller_ExistsReply);

    /// <summary>
    /// The call name string is what routes the call; the field name plays no part. Renaming
    /// __Method_DirectoryExists leaves the wire path unchanged, while editing "DirectoryExists"
    /// moves it.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply> __Method_DirectoryExists = new grpc::Method<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DirectoryExists",
        __Marshaller_DirectoryExistsRequest,
        __Marshaller_DirectoryExistsReply);

    /// <summary>
    /// GetFiles resolves to "/files.Files/GetFiles". Its reply is one GetFilesReply, so however
    /// many entries it holds, they travel in a single message subject to the receive size limit.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply> __Method_GetFiles = new grpc::Method<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFiles",
        __Marshaller_GetFilesRequest,
        __Marshaller_GetFilesReply);

    /// <summary>
    /// gRPC has no overloading, so this variant gets its own name and path,
    /// "/files.Files/GetFilesWithOptions", rather than sharing GetFiles' path with different
    /// arguments.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply> __Method_GetFilesWithOptions = new grpc::Method<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetFilesWithOptions",
        __Marshaller_GetFilesWithOptionsRequest,
        __Marshaller_GetFilesWithOptionsReply);

    /// <summary>
    /// GetDirectories follows the same unary shape as GetFiles, with its own message pair and the
    /// path "/files.Files/GetDirectories".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply> __Method_GetDirectories = new grpc::Method<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDirectories",
        __Marshaller_GetDirectoriesRequest,
        __Marshaller_GetDirectoriesReply);

    /// <summary>
    /// Write sends its whole payload in one WriteRequest. The sender's send limit and the
    /// receiver's receive limit both apply to that single message.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply> __Method_Write = new grpc::Method<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Write",
        __Marshaller_WriteRequest,
        __Marshaller_WriteReply);

    /// <summary>
    /// As far as this class goes, InitializeDownloadProject, DownloadProject and
    /// FinalizeDownloadProject are three independent unary descriptors. Any session or ordering
    /// between them has to be kept by the callers and the handlers registered for these paths.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply> __Method_InitializeDownloadProject = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadProject",
        __Marshaller_InitializeDownloadProjectRequest,
        __Marshaller_InitializeDownloadProjectReply);

    /// <summary>
    /// Each DownloadProject call yields exactly one DownloadProjectReply. To receive a sequence of
    /// replies, a caller repeats the call, because no streaming method type is used anywhere in
    /// this class.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply> __Method_DownloadProject = new grpc::Method<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadProject",
        __Marshaller_DownloadProjectRequest,
        __Marshaller_DownloadProjectReply);

    /// <summary>
    /// FinalizeDownloadProject has its own path and message pair. A peer that handles the first two
    /// project calls but not this one still answers it with Unimplemented.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply> __Method_FinalizeDownloadProject = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadProject",
        __Marshaller_FinalizeDownloadProjectRequest,
        __Marshaller_FinalizeDownloadProjectReply);

    /// <summary>
    /// The video family repeats the project family's three-step naming. It keeps separate paths
    /// under the same service name, for example "/files.Files/InitializeDownloadVideo".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply> __Method_InitializeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDownloadVideo",
        __Marshaller_InitializeDownloadVideoRequest,
        __Marshaller_InitializeDownloadVideoReply);

    /// <summary>
    /// Like DownloadProject, this call delivers one DownloadVideoReply per call. A large reply must
    /// fit within the receive size limit in effect on the receiving end.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply> __Method_DownloadVideo = new grpc::Method<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DownloadVideo",
        __Marshaller_DownloadVideoRequest,
        __Marshaller_DownloadVideoReply);

    /// <summary>
    /// FinalizeDownloadVideo is the last of the video calls. The order in which calls are declared
    /// here has no effect on the order in which they may be invoked.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Method_FinalizeDownloadVideo = new grpc::Method<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDownloadVideo",
        __Marshaller_FinalizeDownloadVideoRequest,
        __Marshaller_FinalizeDownloadVideoReply);

    /// <summary>
    /// InitializeReadCsv opens the CSV read triple. Like the download triples, it is a plain unary
    /// descriptor that records no state between calls.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply> __Method_InitializeReadCsv = new grpc::Method<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeReadCsv",
        __Marshaller_InitializeReadCsvRequest,
        __Marshaller_InitializeReadCsvReply);

    /// <summary>
    /// ReadCsv returns one ReadCsvReply per call. Reading more than one reply's worth means calling
    /// it again.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply> __Method_ReadCsv = new grpc::Method<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadCsv",
        __Marshaller_ReadCsvRequest,
        __Marshaller_ReadCsvReply);

    /// <summary>
    /// FinalizeReadCsv resolves to "/files.Files/FinalizeReadCsv". The descriptor itself does not
    /// require that InitializeReadCsv or ReadCsv was called first.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply> __Method_FinalizeReadCsv = new grpc::Method<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeReadCsv",
        __Marshaller_FinalizeReadCsvRequest,
        __Marshaller_FinalizeReadCsvReply);

    /// <summary>
    /// WriteCsv has no initialize or finalize counterpart among these descriptors. Whatever it
    /// writes travels in the single WriteCsvRequest.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply> __Method_WriteCsv = new grpc::Method<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "WriteCsv",
        __Marshaller_WriteCsvRequest,
        __Marshaller_WriteCsvReply);

    /// <summary>
    /// CheckCsvLastModified stands alone, with its own path, "/files.Files/CheckCsvLastModified",
    /// and message pair.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Method_CheckCsvLastModified = new grpc::Method<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CheckCsvLastModified",
        __Marshaller_CheckCsvLastModifiedRequest,
        __Marshaller_CheckCsvLastModifiedReply);

    /// <summary>
    /// The XML descriptors follow the marshaller block's order. Each call name maps one to one onto
    /// its XmlXxxRequest and XmlXxxReply pair, so XmlReadNodes resolves to
    /// "/files.Files/XmlReadNodes".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply> __Method_XmlReadNodes = new grpc::Method<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadNodes",
        __Marshaller_XmlReadNodesRequest,
        __Marshaller_XmlReadNodesReply);

    /// <summary>
    /// XmlReadString and XmlReadDictionary are separate paths with separate reply types, so a
    /// client picks the shape of the result by choosing which descriptor it calls.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply> __Method_XmlReadString = new grpc::Method<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadString",
        __Marshaller_XmlReadStringRequest,
        __Marshaller_XmlReadStringReply);

    /// <summary>
    /// XmlReadDictionary returns one XmlReadDictionaryReply per call, so the entire result crosses
    /// the wire as a single message.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply> __Method_XmlReadDictionary = new grpc::Method<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlReadDictionary",
        __Marshaller_XmlReadDictionaryRequest,
        __Marshaller_XmlReadDictionaryReply);

    /// <summary>
    /// The write variants mirror the read ones. XmlWriteString pairs with XmlReadString, and
    /// XmlWriteDictionary with XmlReadDictionary, each with its own path.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply> __Method_XmlWriteString = new grpc::Method<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteString",
        __Marshaller_XmlWriteStringRequest,
        __Marshaller_XmlWriteStringReply);

    /// <summary>
    /// XmlWriteDictionary is the last XML descriptor. Its full name is
    /// "/files.Files/XmlWriteDictionary".
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply> __Method_XmlWriteDictionary = new grpc::Method<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "XmlWriteDictionary",
        __Marshaller_XmlWriteDictionaryRequest,
        __Marshaller_XmlWriteDictionaryReply);

    /// <summary>
    /// The JSON descriptors repeat the XML set under a Json prefix, so JsonReadNodes resolves to
    /// "/files.Files/JsonReadNodes". An operation added for one format needs its own descriptor in
    /// the other block too.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply> __Method_JsonReadNodes = new grpc::Method<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadNodes",
        __Marshaller_JsonReadNodesRequest,
        __Marshaller_JsonReadNodesReply);

    /// <summary>
    /// JsonReadString is distinct from XmlReadString on the wire, because the call names differ
    /// even though the operations line up.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply> __Method_JsonReadString = new grpc::Method<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadString",
        __Marshaller_JsonReadStringRequest,
        __Marshaller_JsonReadStringReply);

    /// <summary>
    /// JsonReadDictionary returns its whole result as one JsonReadDictionaryReply, bounded by the
    /// receive size limit like every other unary reply here.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply> __Method_JsonReadDictionary = new grpc::Method<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonReadDictionary",
        __Marshaller_JsonReadDictionaryRequest,
        __Marshaller_JsonReadDictionaryReply);

    /// <summary>
    /// JsonWriteString pairs with JsonReadString. Both are unary, and each call is independent of
    /// the other.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply> __Method_JsonWriteString = new grpc::Method<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteString",
        __Marshaller_JsonWriteStringRequest,
        __Marshaller_JsonWriteStringReply);

    /// <summary>
    /// Last descriptor; it reads __ServiceName and two marshallers that are all initialized above
    /// it. A descriptor added after it can rely on the same ordering, while one placed above the
    /// marshallers it uses would capture null.
    /// </summary>
    static readonly grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply> __Method_JsonWriteDictionary = new grpc::Method<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "JsonWriteDictionary",
        __Marshaller_JsonWriteDictionaryRequest,
        __Marshaller_JsonWriteDictionaryReply);

    #endregion
  }
}
#endregion
