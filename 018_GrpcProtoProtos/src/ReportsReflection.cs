/*
 * Builds the protobuf file descriptor for the reports schema once per process, by decoding
 * serialized descriptor bytes embedded as text and binding them to six generated message classes.
 * The descriptor declares no dependencies on other proto files.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/reports.proto</summary>
  public static partial class ReportsReflection {
    #region Descriptor
    /// <summary>
    /// C# runs the static constructor before the first access to any static member, so this getter
    /// returns the descriptor that the constructor has already built.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The base64 pieces are joined before decoding, so the line breaks in the literal do not
    /// change the resulting bytes.
    /// </summary>
    static ReportsReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvcmVwb3J0cy5wcm90bxIHcmVwb3J0cyImCgxQcmludFJlcXVl",
            "c3QSFgoOcmVwb3J0RmlsZU5hbWUYASABKAkiUAoTQ2hhbmdlRm9ybWF0UmVx",
            "dWVzdBIWCg5yZXBvcnRGaWxlTmFtZRgBIAEoCRIRCgluZXdGb3JtYXQYAiAB",
            "KAkSDgoGZGVsZXRlGAMgASgIIjMKD1NhdmVGaWxlUmVxdWVzdBISCgpyZXBv",
            "cnRGaWxlGAEgASgJEgwKBHBhdGgYAiABKAkiIgoKUHJpbnRSZXBseRIUCgx0",
            "cnlPbGRSZXBvcnQYASABKAgiEwoRQ2hhbmdlRm9ybWF0UmVwbHkiJQoNU2F2",
            "ZUZpbGVSZXBseRIUCgx0cnlPbGRSZXBvcnQYASABKAgyvQIKB1JlcG9ydHMS",
            "PgoKU2F2ZUZpbGVWMhIYLnJlcG9ydHMuU2F2ZUZpbGVSZXF1ZXN0GhYucmVw",
            "b3J0cy5TYXZlRmlsZVJlcGx5EjUKB1ByaW50VjISFS5yZXBvcnRzLlByaW50",
            "UmVxdWVzdBoTLnJlcG9ydHMuUHJpbnRSZXBseRIzCgVQcmludBIVLnJlcG9y",
            "dHMuUHJpbnRSZXF1ZXN0GhMucmVwb3J0cy5QcmludFJlcGx5EkgKDENoYW5n",
            "ZUZvcm1hdBIcLnJlcG9ydHMuQ2hhbmdlRm9ybWF0UmVxdWVzdBoaLnJlcG9y",
            "dHMuQ2hhbmdlRm9ybWF0UmVwbHkSPAoIU2F2ZUZpbGUSGC5yZXBvcnRzLlNh",
            "dmVGaWxlUmVxdWVzdBoWLnJlcG9ydHMuU2F2ZUZpbGVSZXBseUITqgIQR3Jw",
            "Y1Byb3RvLlByb3Rvc2IGcHJvdG8z"));
      // The first two nulls mean the file has no top-level enums and no extensions. Message
      // entries are matched to the descriptor's messages by position, so their order must follow
      // the schema. Each property-name array lists one entry per field, in field order.
      // ChangeFormatReply passes null for its property names because it has no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PrintRequest), global::GrpcProto.Protos.PrintRequest.Parser, new[]{ "ReportFileName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeFormatRequest), global::GrpcProto.Protos.ChangeFormatRequest.Parser, new[]{ "ReportFileName", "NewFormat", "Delete" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveFileRequest), global::GrpcProto.Protos.SaveFileRequest.Parser, new[]{ "ReportFile", "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PrintReply), global::GrpcProto.Protos.PrintReply.Parser, new[]{ "TryOldReport" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeFormatReply), global::GrpcProto.Protos.ChangeFormatReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveFileReply), global::GrpcProto.Protos.SaveFileReply.Parser, new[]{ "TryOldReport" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
