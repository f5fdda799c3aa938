/*
 * Builds and caches the protobuf file descriptor for the video player definitions, once per
 * process, in a static constructor. The constructor decodes an embedded serialized descriptor,
 * links it to the Timestamp descriptor it depends on, and binds eight message types to their CLR
 * classes and parsers. The runtime runs the static constructor before the first access to
 * Descriptor, so readers get the finished instance.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

    /// <summary>Holder for reflection information generated from Protos/videoplayer.proto</summary>
    public static class VideoplayerReflection {

        #region Descriptor
        /// <summary>File descriptor for Protos/videoplayer.proto</summary>
        public static pbr::FileDescriptor Descriptor {
            get { return descriptor; }
        }
        /// <summary>
        /// Assigned only by the static constructor; if that constructor throws, every later use of
        /// the class raises TypeInitializationException instead of returning null.
        /// </summary>
        private static pbr::FileDescriptor descriptor;

        static VideoplayerReflection() {
            // The base64 text is decoded to bytes and parsed as a serialized file descriptor. The
            // two leading nulls declare no file-level enums or extensions. The protobuf library
            // pairs each GeneratedClrTypeInfo with a message by position, so this order must match
            // the order of messages in the descriptor bytes. Only StartRequest lists property
            // names, four of them bound to its fields in order; the other seven messages pass null
            // because they have no fields.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(global::System.Convert.FromBase64String(
                string.Concat(
              "ChhQcm90b3MvdmlkZW9wbGF5ZXIucHJvdG8SC3ZpZGVvcGxheWVyGh9nb29n",
              "bGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIlYKDFN0YXJ0UmVxdWVzdBIR",
              "Cglzb3VyY2VVcmwYASABKAkSEgoKb3V0cHV0UG9ydBgCIAEoCRINCgVhdWRp",
              "bxgDIAEoCBIQCghwb3NpdGlvbhgEIAEoAiINCgtTdG9wUmVxdWVzdCIOCgxQ",
              "YXVzZVJlcXVlc3QiEQoPUG9zaXRpb25SZXF1ZXN0IgwKClN0YXJ0UmVwbHki",
              "CwoJU3RvcFJlcGx5IgwKClBhdXNlUmVwbHkiDwoNUG9zaXRpb25SZXBseTKH",
              "AgoLVmlkZW9QbGF5ZXISOwoFU3RhcnQSGS52aWRlb3BsYXllci5TdGFydFJl",
              "cXVlc3QaFy52aWRlb3BsYXllci5TdGFydFJlcGx5EjgKBFN0b3ASGC52aWRl",
              "b3BsYXllci5TdG9wUmVxdWVzdBoWLnZpZGVvcGxheWVyLlN0b3BSZXBseRI7",
              "CgVQYXVzZRIZLnZpZGVvcGxheWVyLlBhdXNlUmVxdWVzdBoXLnZpZGVvcGxh",
              "eWVyLlBhdXNlUmVwbHkSRAoIUG9zaXRpb24SHC52aWRlb3BsYXllci5Qb3Np",
              "dGlvblJlcXVlc3QaGi52aWRlb3BsYXllci5Qb3NpdGlvblJlcGx5QhOqAhBH",
              "cnBjUHJvdG8uUHJvdG9zYgZwcm90bzM=")),
            new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
            new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StartRequest), global::GrpcProto.Protos.StartRequest.Parser, new[]{ "SourceUrl", "OutputPort", "Audio", "Position" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopRequest), global::GrpcProto.Protos.StopRequest.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PauseRequest), global::GrpcProto.Protos.PauseRequest.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PositionRequest), global::GrpcProto.Protos.PositionRequest.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StartReply), global::GrpcProto.Protos.StartReply.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopReply), global::GrpcProto.Protos.StopReply.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PauseReply), global::GrpcProto.Protos.PauseReply.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PositionReply), global::GrpcProto.Protos.PositionReply.Parser, null, null, null, null, null)
            }));
        }
        #endregion

    }
}

#endregion Designer generated code
