/*
 * Builds the protobuf reflection descriptor for the graphics proto file once per process and
 * exposes it through a static property. The static constructor decodes an embedded serialized
 * descriptor. It passes that descriptor to FromGeneratedCode with CLR type info for four request
 * and four reply message classes, so reflection can map each message to its C# type, parser and
 * property names.
 */
#region Designer generated code
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  /// <summary>Holder for reflection information generated from Protos/graphics.proto</summary>
  public static class GraphicsReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/graphics.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before this first access, so the getter returns the descriptor
      // built there. If building it throws, the access fails with a TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and read through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// The runtime runs a static constructor once, thread-safely, before any static member of the
    /// class is used.
    /// </summary>
    static GraphicsReflection() {
      // The string pieces are joined before decoding, so a split inside a Base64 group does no
      // harm. The resulting bytes are the serialized descriptor that FromGeneratedCode parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVQcm90b3MvZ3JhcGhpY3MucHJvdG8SCGdyYXBoaWNzIjwKGFNhdmVHcmFw",
            "aGljQXNIVE1MUmVxdWVzdBITCgtwYXRoR3JhcGhpYxgBIAEoCRILCgN0YWcY",
            "AiABKAkiPgoZU2F2ZVRlbXBsYXRlQXNIVE1MUmVxdWVzdBIUCgxwYXRoVGVt",
            "cGxhdGUYASABKAkSCwoDdGFnGAIgASgJIisKHFNhdmVBbGxHcmFwaGljc0Fz",
            "SFRNTFJlcXVlc3QSCwoDdGFnGAEgASgJIiwKHVNhdmVBbGxUZW1wbGF0ZXNB",
            "c0hUTUxSZXF1ZXN0EgsKA3RhZxgBIAEoCSIYChZTYXZlR3JhcGhpY0FzSFRN",
            "TFJlcGx5IhkKF1NhdmVUZW1wbGF0ZUFzSFRNTFJlcGx5IhwKGlNhdmVBbGxH",
            "cmFwaGljc0FzSFRNTFJlcGx5Ih0KG1NhdmVBbGxUZW1wbGF0ZXNBc0hUTUxS",
            "ZXBseTKUAwoIR3JhcGhpY3MSWQoRU2F2ZUdyYXBoaWNBc0hUTUwSIi5ncmFw",
            "aGljcy5TYXZlR3JhcGhpY0FzSFRNTFJlcXVlc3QaIC5ncmFwaGljcy5TYXZl",
            "R3JhcGhpY0FzSFRNTFJlcGx5EmUKFVNhdmVBbGxHcmFwaGljc0FzSFRNTBIm",
            "LmdyYXBoaWNzLlNhdmVBbGxHcmFwaGljc0FzSFRNTFJlcXVlc3QaJC5ncmFw",
            "aGljcy5TYXZlQWxsR3JhcGhpY3NBc0hUTUxSZXBseRJcChJTYXZlVGVtcGxh",
            "dGVBc0hUTUwSIy5ncmFwaGljcy5TYXZlVGVtcGxhdGVBc0hUTUxSZXF1ZXN0",
            "GiEuZ3JhcGhpY3MuU2F2ZVRlbXBsYXRlQXNIVE1MUmVwbHkSaAoWU2F2ZUFs",
            "bFRlbXBsYXRlc0FzSFRNTBInLmdyYXBoaWNzLlNhdmVBbGxUZW1wbGF0ZXNB",
            "c0hUTUxSZXF1ZXN0GiUuZ3JhcGhpY3MuU2F2ZUFsbFRlbXBsYXRlc0FzSFRN",
            "TFJlcGx5QhOqAhBHcnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="));
      // The empty array means this descriptor depends on no other file descriptors. The type infos
      // are matched to the file's messages by position, so their order matters. Each name array
      // lists C# property names in field order, and the replies pass null, so none of their
      // properties are mapped.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveGraphicAsHTMLRequest), global::GrpcProto.Protos.SaveGraphicAsHTMLRequest.Parser, new[]{ "PathGraphic", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveTemplateAsHTMLRequest), global::GrpcProto.Protos.SaveTemplateAsHTMLRequest.Parser, new[]{ "PathTemplate", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest), global::GrpcProto.Protos.SaveAllGraphicsAsHTMLRequest.Parser, new[]{ "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest), global::GrpcProto.Protos.SaveAllTemplatesAsHTMLRequest.Parser, new[]{ "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveGraphicAsHTMLReply), global::GrpcProto.Protos.SaveGraphicAsHTMLReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveTemplateAsHTMLReply), global::GrpcProto.Protos.SaveTemplateAsHTMLReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply), global::GrpcProto.Protos.SaveAllGraphicsAsHTMLReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply), global::GrpcProto.Protos.SaveAllTemplatesAsHTMLReply.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
