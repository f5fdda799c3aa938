/*
 * Builds the protobuf file descriptor for the audit schema once, in the static constructor, from
 * embedded serialized bytes. It links the descriptor to the generated request, reply and item
 * message types and exposes it through Descriptor. The Audit service class takes its service
 * descriptor from Services[0] of this descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  /// <summary>Holder for reflection information generated from Protos/audit.proto</summary>
  public static class AuditReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/audit.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor, so it is set before any read through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static AuditReflection() {
      // The chunks are joined into one Base64 string, which decodes to the serialized descriptor
      // bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
      "ChJQcm90b3MvYXVkaXQucHJvdG8SBWF1ZGl0IjMKEFJlYWRBdWRpdFJlcXVl",
      "c3QSDwoHY29sdW1ucxgBIAEoCRIOCgZmaWx0ZXIYAiABKAkiMQoOUmVhZEF1",
      "ZGl0UmVwbHkSHwoFaXRlbXMYASADKAsyEC5hdWRpdC5BdWRpdEl0ZW0iGwoJ",
      "QXVkaXRJdGVtEg4KBnZhbHVlcxgBIAMoCTJECgVBdWRpdBI7CglSZWFkQXVk",
      "aXQSFy5hdWRpdC5SZWFkQXVkaXRSZXF1ZXN0GhUuYXVkaXQuUmVhZEF1ZGl0",
      "UmVwbHlCE6oCEEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
      // The empty array means no imported file descriptors. Each GeneratedClrTypeInfo pairs a
      // message CLR type and its parser with its property names, matched by position with the
      // messages in the descriptor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadAuditRequest), global::GrpcProto.Protos.ReadAuditRequest.Parser, new[]{ "Columns", "Filter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadAuditReply), global::GrpcProto.Protos.ReadAuditReply.Parser, new[]{ "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AuditItem), global::GrpcProto.Protos.AuditItem.Parser, new[]{ "Values" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion Designer generated code
