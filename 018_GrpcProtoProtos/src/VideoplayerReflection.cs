/*
 * Builds the protobuf file descriptor for the videoplayer proto once per process and exposes it
 * through a static property. The static constructor decodes an embedded Base64 blob into
 * descriptor bytes. It passes them to FileDescriptor.FromGeneratedCode along with the Timestamp
 * descriptor they depend on, and binds each message to its CLR class, parser and property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/videoplayer.proto</summary>
  public abstract class VideoplayerReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/videoplayer.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has always run before this getter executes, so callers see the
      // fully built descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this exactly once, thread-safely, before the first access to any static
    /// member of the class.
    /// </summary>
    static VideoplayerReflection() {
      // The Base64 text is split into chunks and joined; a malformed chunk would throw
      // FormatException here, which surfaces as TypeInitializationException on every later use of
      // the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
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
            "cnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="));
      // The library matches the type-info entries to the descriptor's messages by position.
      // StartRequest maps four properties (SourceUrl, OutputPort, Audio, Position), while the
      // other seven messages pass null because they declare no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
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
