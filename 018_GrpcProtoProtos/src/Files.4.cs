/*
 * Turns incoming gRPC deserialization contexts into typed protobuf messages for the CSV, XML and
 * JSON file operations, and gives access to one gy held in a static field. Each Deserialize method
 * pairs the context with the static Parser of one message class and passes both to
 * Files.WvYF0d0Ggqo, returning the result typed as that message. None of these methods reads
 * instance state, so any gy can serve every message type listed here. GetInstance returns the
 * static field as it is, null included, so callers check IsInstanceMissing first or handle null
 * themselves.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
#nullable disable
using pb = global::Google.Protobuf;
using grpc = global::Grpc.Core;
using sys = global::System;
using sc = global::System.Collections.Generic;
using scg = global::System.Collections.Generic;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using gio = global::System.IO;
using srcs = global::System.Runtime.CompilerServices;

namespace GrpcProto.Protos {

    public static partial class Files {
        #region Marshaller and accessor
        private sealed partial class gy {
            /// <summary>
            /// The type argument and the Parser come from the same message class, so the returned
            /// value already has the reply's static type and callers need no cast.
            /// </summary>
            internal global::GrpcProto.Protos.ReadCsvReply DeserializeReadCsvReply(grpc::DeserializationContext context) {
                // The context is passed on untouched. How its payload is read, and what happens on
                // an empty or malformed payload, is decided inside Files.WvYF0d0Ggqo and not here.
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.ReadCsvReply>(context, global::GrpcProto.Protos.ReadCsvReply.Parser);
            }
            /// <summary>
            /// The finalize step has its own request and reply classes, each with its own Parser.
            /// Keeping them apart from the ReadCsv messages means a finalize payload is never
            /// parsed with a read message's parser.
            /// </summary>
            internal global::GrpcProto.Protos.FinalizeReadCsvRequest DeserializeFinalizeReadCsvRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.FinalizeReadCsvRequest>(context, global::GrpcProto.Protos.FinalizeReadCsvRequest.Parser);
            }
            /// <summary>
            /// For the reply side the pattern is the same: the FinalizeReadCsvReply Parser goes in,
            /// and a FinalizeReadCsvReply comes out.
            /// </summary>
            internal global::GrpcProto.Protos.FinalizeReadCsvReply DeserializeFinalizeReadCsvReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.FinalizeReadCsvReply>(context, global::GrpcProto.Protos.FinalizeReadCsvReply.Parser);
            }
            /// <summary>
            /// The write request and reply for CSV follow the same one-method-per-message shape.
            /// Adding another message type means adding one more method like this, with that type's
            /// own Parser.
            /// </summary>
            internal global::GrpcProto.Protos.WriteCsvRequest DeserializeWriteCsvRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.WriteCsvRequest>(context, global::GrpcProto.Protos.WriteCsvRequest.Parser);
            }
            internal global::GrpcProto.Protos.WriteCsvReply DeserializeWriteCsvReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.WriteCsvReply>(context, global::GrpcProto.Protos.WriteCsvReply.Parser);
            }
            /// <summary>
            /// The last-modified check has its own request and reply pair. Its Parser is chosen in
            /// the same way as for the read and write calls.
            /// </summary>
            internal global::GrpcProto.Protos.CheckCsvLastModifiedRequest DeserializeCheckCsvLastModifiedRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.CheckCsvLastModifiedRequest>(context, global::GrpcProto.Protos.CheckCsvLastModifiedRequest.Parser);
            }
            internal global::GrpcProto.Protos.CheckCsvLastModifiedReply DeserializeCheckCsvLastModifiedReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.CheckCsvLastModifiedReply>(context, global::GrpcProto.Protos.CheckCsvLastModifiedReply.Parser);
            }
            /// <summary>
            /// For XML, the read methods cover string, dictionary and nodes forms, and the write
            /// methods cover string and dictionary forms. Each form has a separate request class
            /// and reply class, and so a separate Parser.
            /// </summary>
            internal global::GrpcProto.Protos.XmlReadStringRequest DeserializeXmlReadStringRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlReadStringRequest>(context, global::GrpcProto.Protos.XmlReadStringRequest.Parser);
            }
            internal global::GrpcProto.Protos.XmlReadStringReply DeserializeXmlReadStringReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlReadStringReply>(context, global::GrpcProto.Protos.XmlReadStringReply.Parser);
            }
            /// <summary>
            /// The dictionary form uses its own message classes, distinct from the string form.
            /// Swapping this Parser for XmlReadStringRequest.Parser would change which message
            /// layout the bytes are read into.
            /// </summary>
            internal global::GrpcProto.Protos.XmlReadDictionaryRequest DeserializeXmlReadDictionaryRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlReadDictionaryRequest>(context, global::GrpcProto.Protos.XmlReadDictionaryRequest.Parser);
            }
            internal global::GrpcProto.Protos.XmlReadDictionaryReply DeserializeXmlReadDictionaryReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlReadDictionaryReply>(context, global::GrpcProto.Protos.XmlReadDictionaryReply.Parser);
            }
            /// <summary>
            /// The nodes form is handled like the other two read forms, with a request and reply
            /// pair of its own.
            /// </summary>
            internal global::GrpcProto.Protos.XmlReadNodesRequest DeserializeXmlReadNodesRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlReadNodesRequest>(context, global::GrpcProto.Protos.XmlReadNodesRequest.Parser);
            }
            internal global::GrpcProto.Protos.XmlReadNodesReply DeserializeXmlReadNodesReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlReadNodesReply>(context, global::GrpcProto.Protos.XmlReadNodesReply.Parser);
            }
            /// <summary>
            /// The XML write methods mirror the read methods for the string and dictionary forms
            /// only.
            /// </summary>
            internal global::GrpcProto.Protos.XmlWriteStringRequest DeserializeXmlWriteStringRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlWriteStringRequest>(context, global::GrpcProto.Protos.XmlWriteStringRequest.Parser);
            }
            internal global::GrpcProto.Protos.XmlWriteStringReply DeserializeXmlWriteStringReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlWriteStringReply>(context, global::GrpcProto.Protos.XmlWriteStringReply.Parser);
            }
            internal global::GrpcProto.Protos.XmlWriteDictionaryRequest DeserializeXmlWriteDictionaryRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlWriteDictionaryRequest>(context, global::GrpcProto.Protos.XmlWriteDictionaryRequest.Parser);
            }
            internal global::GrpcProto.Protos.XmlWriteDictionaryReply DeserializeXmlWriteDictionaryReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.XmlWriteDictionaryReply>(context, global::GrpcProto.Protos.XmlWriteDictionaryReply.Parser);
            }
            /// <summary>
            /// The JSON methods match the XML set one to one, with the same read and write forms. A
            /// JSON and an XML call of the same form still use different message classes and
            /// parsers.
            /// </summary>
            internal global::GrpcProto.Protos.JsonReadStringRequest DeserializeJsonReadStringRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonReadStringRequest>(context, global::GrpcProto.Protos.JsonReadStringRequest.Parser);
            }
            internal global::GrpcProto.Protos.JsonReadStringReply DeserializeJsonReadStringReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonReadStringReply>(context, global::GrpcProto.Protos.JsonReadStringReply.Parser);
            }
            internal global::GrpcProto.Protos.JsonReadDictionaryRequest DeserializeJsonReadDictionaryRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonReadDictionaryRequest>(context, global::GrpcProto.Protos.JsonReadDictionaryRequest.Parser);
            }
            internal global::GrpcProto.Protos.JsonReadDictionaryReply DeserializeJsonReadDictionaryReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonReadDictionaryReply>(context, global::GrpcProto.Protos.JsonReadDictionaryReply.Parser);
            }
            /// <summary>
            /// The JSON nodes read has its own request and reply parsers, as in the XML branch.
            /// </summary>
            internal global::GrpcProto.Protos.JsonReadNodesRequest DeserializeJsonReadNodesRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonReadNodesRequest>(context, global::GrpcProto.Protos.JsonReadNodesRequest.Parser);
            }
            internal global::GrpcProto.Protos.JsonReadNodesReply DeserializeJsonReadNodesReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonReadNodesReply>(context, global::GrpcProto.Protos.JsonReadNodesReply.Parser);
            }
            internal global::GrpcProto.Protos.JsonWriteStringRequest DeserializeJsonWriteStringRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonWriteStringRequest>(context, global::GrpcProto.Protos.JsonWriteStringRequest.Parser);
            }
            internal global::GrpcProto.Protos.JsonWriteStringReply DeserializeJsonWriteStringReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonWriteStringReply>(context, global::GrpcProto.Protos.JsonWriteStringReply.Parser);
            }
            /// <summary>
            /// The JSON dictionary write is the last pair handled here. Its reply is deserialized
            /// the same way as every other reply above.
            /// </summary>
            internal global::GrpcProto.Protos.JsonWriteDictionaryRequest DeserializeJsonWriteDictionaryRequest(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonWriteDictionaryRequest>(context, global::GrpcProto.Protos.JsonWriteDictionaryRequest.Parser);
            }
            internal global::GrpcProto.Protos.JsonWriteDictionaryReply DeserializeJsonWriteDictionaryReply(grpc::DeserializationContext context) {
                return Files.WvYF0d0Ggqo<global::GrpcProto.Protos.JsonWriteDictionaryReply>(context, global::GrpcProto.Protos.JsonWriteDictionaryReply.Parser);
            }
            /// <summary>
            /// This method only reads the static field. It never creates a gy, so it keeps
            /// returning true until some other code assigns the field.
            /// </summary>
            internal static bool IsInstanceMissing() {
                // Null is the only test, so any assigned gy counts as present.
                return gB4uuKVOZfknbqW6hV11 == null;
            }
            /// <summary>
            /// The stored reference is returned unchanged. Because nullable annotations are
            /// disabled in this file, a null return raises no warning, and nothing here guards
            /// against it.
            /// </summary>
            internal static Files.gy GetInstance() {
                return gB4uuKVOZfknbqW6hV11;
            }
        }
        #endregion
    }
}

#endregion Designer generated code
