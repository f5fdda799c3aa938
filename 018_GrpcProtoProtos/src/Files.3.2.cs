#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {
  public static partial class Files
  {
    #region Marshallers
    /// <summary>
    /// `Marshallers.Create` takes a serializer that gets the message plus a `SerializationContext`,
    /// and a deserializer that gets a `DeserializationContext`. The lambda fixes the generic helper
    /// to `DownloadVideoReply.Parser`, so incoming bytes come back as that concrete reply type
    /// rather than a plain message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DownloadVideoReply> __Marshaller_files_DownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DownloadVideoReply.Parser));
    /// <summary>
    /// Each call's request and reply get separate fields because a `Marshaller&lt;T&gt;` works for
    /// one message type only. The field's type argument sets what the lambda must return, so its
    /// `Parser` has to name the same message.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoRequest> __Marshaller_files_FinalizeDownloadVideoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoRequest.Parser));
    /// <summary>
    /// Completes the FinalizeDownloadVideo pair. A marshaller only converts one message at a time
    /// and keeps nothing about which download it belongs to.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDownloadVideoReply> __Marshaller_files_FinalizeDownloadVideoReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDownloadVideoReply.Parser));
    /// <summary>
    /// The CSV reading messages come in three request/reply pairs: initialize, read, and finalize.
    /// These fields only convert each message. Nothing here tracks or enforces the order of those
    /// steps, or links one step's messages to another's.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvRequest> __Marshaller_files_InitializeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvReply> __Marshaller_files_InitializeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvReply.Parser));
    /// <summary>
    /// Middle step of the CSV read sequence. Like every other field, it keeps only its serializer
    /// and deserializer delegates. It holds no per-call data, so concurrent calls can share it.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvRequest> __Marshaller_files_ReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvReply> __Marshaller_files_ReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvReply.Parser));
    /// <summary>
    /// Last step of the CSV read sequence. Its request and reply marshallers are built the same way
    /// as the initialize and read pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvRequest> __Marshaller_files_FinalizeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvReply> __Marshaller_files_FinalizeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvReply.Parser));
    /// <summary>
    /// WriteCsv is a single request/reply pair with no initialize or finalize messages of its own.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvRequest> __Marshaller_files_WriteCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvReply> __Marshaller_files_WriteCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvReply.Parser));
    /// <summary>
    /// Marshallers for the CheckCsvLastModified pair. Any timestamp inside the reply is read back
    /// only through `CheckCsvLastModifiedReply.Parser`, with no extra handling in this field.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedRequest> __Marshaller_files_CheckCsvLastModifiedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Marshaller_files_CheckCsvLastModifiedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedReply.Parser));
    /// <summary>
    /// The XML messages come in five request/reply pairs: read string, read dictionary, read nodes,
    /// write string, and write dictionary. This field and the next one cover read string.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringRequest> __Marshaller_files_XmlReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringReply> __Marshaller_files_XmlReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringReply.Parser));
    /// <summary>
    /// Read dictionary pair. Any map fields inside the message are handled entirely by the
    /// message's own `Parser` and the shared helpers.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryRequest> __Marshaller_files_XmlReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryReply> __Marshaller_files_XmlReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryReply.Parser));
    /// <summary>
    /// Read nodes pair. Its marshallers are built the same way as the string and dictionary pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesRequest> __Marshaller_files_XmlReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesReply> __Marshaller_files_XmlReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesReply.Parser));
    /// <summary>
    /// Write string pair. Requests going out use the same shared serialize helper as every reply.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringRequest> __Marshaller_files_XmlWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringReply> __Marshaller_files_XmlWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringReply.Parser));
    /// <summary>
    /// Write dictionary pair, the last of the five XML pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryRequest> __Marshaller_files_XmlWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryReply> __Marshaller_files_XmlWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryReply.Parser));
    /// <summary>
    /// The JSON messages match the XML ones one for one: five pairs in the same order. This field
    /// and the next one cover read string.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringRequest> __Marshaller_files_JsonReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringReply> __Marshaller_files_JsonReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringReply.Parser));
    /// <summary>
    /// Read dictionary pair for JSON. The `Parser` used is the JSON message type's own, not the XML
    /// one, even though the two sets of messages look alike.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryRequest> __Marshaller_files_JsonReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryReply> __Marshaller_files_JsonReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryReply.Parser));
    /// <summary>
    /// JSON read nodes pair. It uses the same lambda pattern: the type argument and the `Parser`
    /// both name `JsonReadNodes` messages.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesRequest> __Marshaller_files_JsonReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesReply> __Marshaller_files_JsonReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesReply.Parser));
    /// <summary>
    /// JSON write string pair.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringRequest> __Marshaller_files_JsonWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringReply> __Marshaller_files_JsonWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringReply.Parser));
    /// <summary>
    /// JSON write dictionary request. Together with the next field it is the last of the five JSON
    /// pairs.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryRequest> __Marshaller_files_JsonWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryRequest.Parser));
    /// <summary>
    /// Last marshaller in the list. Any new message type added to these calls needs its own field
    /// built the same way: its type argument, and a lambda passing that same type's `Parser` to
    /// `__Helper_DeserializeMessage`.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryReply> __Marshaller_files_JsonWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryReply.Parser));
    #endregion

  }
}
#endregion Designer generated code
