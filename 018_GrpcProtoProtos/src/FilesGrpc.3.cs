/*
 * Builds one gRPC marshaller per request and reply message used by the Files class's CSV, XML and
 * JSON calls. Each marshaller pairs the shared __Helper_SerializeMessage with a deserializer that
 * hands the incoming context, plus that message type's static Parser, to
 * __Helper_DeserializeMessage. The fields are static readonly and private by default, so each is
 * created once when the class is initialized and can only be reached from inside the Files class.
 * Warnings 0414 (private field assigned but never read) and 1591 (missing XML comment on a public
 * member) are switched off for this generated block.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Files
  {
    /// <summary>
    /// Every field below follows this same form. The serializer is __Helper_SerializeMessage passed
    /// as a method group. The deserializer is a lambda that takes the gRPC deserialization context
    /// and forwards it with the Parser of the message named in the generic argument. In every field
    /// the generic type and the Parser belong to the same message, so adding a message means
    /// copying this line and changing both names together.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvRequest> __Marshaller_IO_Protocol_InitializeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvRequest.Parser));
    /// <summary>
    /// The reply gets a field of its own because a Marshaller is typed to exactly one message
    /// class. Each call therefore needs one field for its request and one for its reply.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeReadCsvReply> __Marshaller_IO_Protocol_InitializeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeReadCsvReply.Parser));
    /// <summary>
    /// This pair sits between the InitializeReadCsv pair and the FinalizeReadCsv pair. The
    /// marshallers only set how each message is turned to and from bytes. They impose no order on
    /// the calls that use them.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvRequest> __Marshaller_IO_Protocol_ReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadCsvReply> __Marshaller_IO_Protocol_ReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadCsvReply.Parser));
    /// <summary>
    /// The FinalizeReadCsv pair works the same way as the two CSV read pairs above it. Its lambda
    /// names FinalizeReadCsvRequest's Parser, matching the field's generic argument.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvRequest> __Marshaller_IO_Protocol_FinalizeReadCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadCsvReply> __Marshaller_IO_Protocol_FinalizeReadCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadCsvReply.Parser));
    /// <summary>
    /// Marshallers for the CSV write call. Like the read pairs, the request and reply are separate
    /// types and need separate fields.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvRequest> __Marshaller_IO_Protocol_WriteCsvRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.WriteCsvReply> __Marshaller_IO_Protocol_WriteCsvReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.WriteCsvReply.Parser));
    /// <summary>
    /// The CheckCsvLastModified pair uses the same two helpers as every other field. Any encoding
    /// change made in those helpers therefore applies to these messages too.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedRequest> __Marshaller_IO_Protocol_CheckCsvLastModifiedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CheckCsvLastModifiedReply> __Marshaller_IO_Protocol_CheckCsvLastModifiedReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CheckCsvLastModifiedReply.Parser));
    /// <summary>
    /// The XML read section starts here with three request and reply pairs: one for a string read,
    /// one for a dictionary read and one for a nodes read. Each message type gets its own
    /// marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringRequest> __Marshaller_IO_Protocol_XmlReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadStringReply> __Marshaller_IO_Protocol_XmlReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadStringReply.Parser));
    /// <summary>
    /// The dictionary-shaped read uses its own request and reply types, so it needs a separate pair
    /// from the string read above.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryRequest> __Marshaller_IO_Protocol_XmlReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadDictionaryReply> __Marshaller_IO_Protocol_XmlReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadDictionaryReply.Parser));
    /// <summary>
    /// The nodes read is the third XML read shape. Its deserializer uses XmlReadNodesReply.Parser
    /// for the reply, in line with its generic argument.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesRequest> __Marshaller_IO_Protocol_XmlReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlReadNodesReply> __Marshaller_IO_Protocol_XmlReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlReadNodesReply.Parser));
    /// <summary>
    /// XML writes have only string and dictionary pairs. No nodes write messages have marshallers
    /// in this class.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringRequest> __Marshaller_IO_Protocol_XmlWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteStringReply> __Marshaller_IO_Protocol_XmlWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteStringReply.Parser));
    /// <summary>
    /// The XML dictionary write pair. It closes the XML section before the JSON fields begin.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryRequest> __Marshaller_IO_Protocol_XmlWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.XmlWriteDictionaryReply> __Marshaller_IO_Protocol_XmlWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.XmlWriteDictionaryReply.Parser));
    /// <summary>
    /// The JSON fields mirror the XML ones name for name: three read shapes (string, dictionary,
    /// nodes), each with its own request and reply marshaller.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringRequest> __Marshaller_IO_Protocol_JsonReadStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadStringReply> __Marshaller_IO_Protocol_JsonReadStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadStringReply.Parser));
    /// <summary>
    /// The JSON dictionary read pair. It follows the same single-helper pattern, so it needs no
    /// per-type serialization code.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryRequest> __Marshaller_IO_Protocol_JsonReadDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadDictionaryReply> __Marshaller_IO_Protocol_JsonReadDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadDictionaryReply.Parser));
    /// <summary>
    /// The JSON nodes read pair. It mirrors XmlReadNodes but is built with the JSON message types'
    /// own Parsers.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesRequest> __Marshaller_IO_Protocol_JsonReadNodesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonReadNodesReply> __Marshaller_IO_Protocol_JsonReadNodesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonReadNodesReply.Parser));
    /// <summary>
    /// As in the XML section, JSON writes cover only string and dictionary messages.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringRequest> __Marshaller_IO_Protocol_JsonWriteStringRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteStringReply> __Marshaller_IO_Protocol_JsonWriteStringReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteStringReply.Parser));
    /// <summary>
    /// This is the last pair. Because every field is static readonly, each is built once during
    /// type initialization and the same instance is then shared by every use within the class.
    /// </summary>
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryRequest> __Marshaller_IO_Protocol_JsonWriteDictionaryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryRequest.Parser));
    static readonly grpc::Marshaller<global::GrpcProto.Protos.JsonWriteDictionaryReply> __Marshaller_IO_Protocol_JsonWriteDictionaryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.JsonWriteDictionaryReply.Parser));
  }
}
#endregion
