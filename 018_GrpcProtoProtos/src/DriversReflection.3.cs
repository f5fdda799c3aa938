/*
 * Builds the protobuf reflection descriptor that ties 28 generated message classes in
 * GrpcProto.Protos to their schema. A static constructor decodes an embedded base64 literal into
 * serialized descriptor bytes. It then hands those bytes to FileDescriptor.FromGeneratedCode,
 * together with a table naming each CLR message type, its parser and the C# property names of its
 * fields. The public Descriptor property exposes the result, and reading it is what triggers
 * construction, so callers need no setup call. The type table and the encoded schema are paired by
 * position, so they must stay in step with each other.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/drivers.proto</summary>
  public static class DriversReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/drivers.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first runs the static constructor; after that it returns the same
      // cached instance on every call. If initialisation threw, every later access throws
      // TypeInitializationException rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, inside the static constructor, and never reassigned. The CLR's
    /// type-initialisation rules make that single write visible to all threads without any explicit
    /// locking.
    /// </summary>
    static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs at most once per application domain, before the first use of any static member. The
    /// runtime makes concurrent first callers wait until it finishes, so two threads cannot build
    /// two separate descriptors. The steps must stay in this order, because FromGeneratedCode needs
    /// the decoded bytes as its input.
    /// </summary>
    static DriversReflection() {
      // The chunks exist only to keep source lines short: string.Concat rejoins them into one
      // base64 string, and Convert.FromBase64String turns that string into the serialized schema
      // bytes. Changing even one character by hand either makes decoding throw FormatException or
      // produces a schema that no longer lines up with the type table below. Either way, the
      // failure surfaces as a TypeInitializationException on the first access.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvZHJpdmVycy5wcm90bxIHZHJpdmVycyJ1ChNDcmVhdGVEcml2", 
            "ZXJSZXF1ZXN0EhMKC2NoYW5uZWxOYW1lGAEgASgJEg8KB2RvY05hbWUYAiAB", 
            "KAkSDAoEdHlwZRgDIAEoCRIqCgZjb25maWcYBCADKAsyGi5kcml2ZXJzLkNv", 
            "bmZpZ3VyYXRpb25JdGVtIjQKE0RlbGV0ZURyaXZlclJlcXVlc3QSDwoHZG9j", 
            "TmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJInsKF0FwcGVuZFRhZ3NEcml2ZXJS", 
            "ZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoEdHlwZRgCIAEoCRIuCgZjb25m", 
            "aWcYAyADKAsyHi5kcml2ZXJzLkFwcGVuZFRhZ3NEcml2ZXJQcm90bxIRCglv", 
            "dmVyd3JpdGUYBCABKAgiRgoXUmVtb3ZlVGFnc0RyaXZlclJlcXVlc3QSDwoH", 
            "ZG9jTmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJEgwKBHRhZ3MYAyADKAkiVQoX", 
            "U2V0VHJpZ2dlck9uUmVhZFJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0", 
            "eXBlGAIgASgJEg4KBmVuYWJsZRgDIAEoCBILCgN0YWcYBCABKAkiWgobU2V0", 
            "UmVmcmVzaFRpbWVPblJlYWRSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoE", 
            "dHlwZRgCIAEoCRIOCgZlbmFibGUYAyABKAgSDAoEdGltZRgEIAEoBSJWChhT", 
            "ZXRUcmlnZ2VyT25Xcml0ZVJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0", 
            "eXBlGAIgASgJEg4KBmVuYWJsZRgDIAEoCBILCgN0YWcYBCABKAkiTAobU2V0", 
            "VGFnQ2hhbmdlZE9uV3JpdGVSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoE", 
            "dHlwZRgCIAEoCRIOCgZlbmFibGUYAyABKAgiNwoWR2V0RHJpdmVySGVhZGVy", 
            "UmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEgwKBHR5cGUYAiABKAkiOQoYR2V0", 
            "RHJpdmVyVGFnc0xpc3RSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoEdHlw", 
            "ZRgCIAEoCSJjChdTZXREcml2ZXJIZWFkZXJzUmVxdWVzdBIPCgdkb2NOYW1l", 
            "GAEgASgJEgwKBHR5cGUYAiABKAkSKQoFaW5mb3MYAyADKAsyGi5kcml2ZXJz", 
            "LkNvbmZpZ3VyYXRpb25JdGVtImwKFVRhZ0ludGVncmF0aW9uUmVxdWVzdBIT", 
            "Cgt0YWdEb2N1bWVudBgBIAEoCRIqCgVpdGVtcxgCIAMoCzIbLmRyaXZlcnMu", 
            "VGFnSW50ZWdyYXRpb25JdGVtEhIKCmRyaXZlclBhdGgYAyABKAkiJwoRQ3Jl", 
            "YXRlRHJpdmVyUmVwbHkSEgoKaGFzQ3JlYXRlZBgBIAEoCCInChFEZWxldGVE", 
            "cml2ZXJSZXBseRISCgpoYXNEZWxldGVkGAEgASgIIiwKFUFwcGVuZFRhZ3NE", 
            "cml2ZXJSZXBseRITCgtoYXNBcHBlbmRlZBgBIAEoCCIrChVSZW1vdmVUYWdz", 
            "RHJpdmVyUmVwbHkSEgoKaGFzUmVtb3ZlZBgBIAEoCCIqChVTZXRUcmlnZ2Vy", 
            "T25SZWFkUmVwbHkSEQoJaGFzU2V0dGVkGAEgASgIIi4KGVNldFJlZnJlc2hU", 
            "aW1lT25SZWFkUmVwbHkSEQoJaGFzU2V0dGVkGAEgASgIIisKFlNldFRyaWdn", 
            "ZXJPbldyaXRlUmVwbHkSEQoJaGFzU2V0dGVkGAEgASgIIi4KGVNldFRhZ0No", 
            "YW5nZWRPbldyaXRlUmVwbHkSEQoJaGFzU2V0dGVkGAEgASgIIiYKFEdldERy", 
            "aXZlckhlYWRlclJlcGx5Eg4KBmhlYWRlchgBIAMoCSImChZHZXREcml2ZXJU", 
            "YWdzTGlzdFJlcGx5EgwKBHRhZ3MYASADKAkiJwoVU2V0RHJpdmVySGVhZGVy", 
            "c1JlcGx5Eg4KBnN0YXR1cxgBIAEoBSIlChNUYWdJbnRlZ3JhdGlvblJlcGx5", 
            "Eg4KBnN0YXR1cxgBIAEoBSJUChVBcHBlbmRUYWdzRHJpdmVyUHJvdG8SDwoH", 
            "dGFnTmFtZRgBIAEoCRIqCgZjb25maWcYAiADKAsyGi5kcml2ZXJzLkNvbmZp", 
            "Z3VyYXRpb25JdGVtIjAKEUNvbmZpZ3VyYXRpb25JdGVtEgwKBG5hbWUYASAB", 
            "KAkSDQoFdmFsdWUYAiABKAkiZQoSVGFnSW50ZWdyYXRpb25JdGVtEg8KB1Rh", 
            "Z05hbWUYASABKAkSDwoHVGFnVHlwZRgCIAEoCRItCgRDb21tGAMgAygLMh8u", 
            "ZHJpdmVycy5UYWdJbnRlZ3JhdGlvbkNvbW1JdGVtIjQKFlRhZ0ludGVncmF0", 
            "aW9uQ29tbUl0ZW0SCwoDS2V5GAEgASgJEg0KBVZhbHVlGAIgASgJMo4ICgdE", 
            "cml2ZXJzEkgKDENyZWF0ZURyaXZlchIcLmRyaXZlcnMuQ3JlYXRlRHJpdmVy", 
            "UmVxdWVzdBoaLmRyaXZlcnMuQ3JlYXRlRHJpdmVyUmVwbHkSSAoMRGVsZXRl", 
            "RHJpdmVyEhwuZHJpdmVycy5EZWxldGVEcml2ZXJSZXF1ZXN0GhouZHJpdmVy", 
            "cy5EZWxldGVEcml2ZXJSZXBseRJUChBBcHBlbmRUYWdzRHJpdmVyEiAuZHJp", 
            "dmVycy5BcHBlbmRUYWdzRHJpdmVyUmVxdWVzdBoeLmRyaXZlcnMuQXBwZW5k", 
            "VGFnc0RyaXZlclJlcGx5ElQKEFJlbW92ZVRhZ3NEcml2ZXISIC5kcml2ZXJz", 
            "LlJlbW92ZVRhZ3NEcml2ZXJSZXF1ZXN0Gh4uZHJpdmVycy5SZW1vdmVUYWdz", 
            "RHJpdmVyUmVwbHkSVAoQU2V0VHJpZ2dlck9uUmVhZBIgLmRyaXZlcnMuU2V0", 
            "VHJpZ2dlck9uUmVhZFJlcXVlc3QaHi5kcml2ZXJzLlNldFRyaWdnZXJPblJl", 
            "YWRSZXBseRJgChRTZXRSZWZyZXNoVGltZU9uUmVhZBIkLmRyaXZlcnMuU2V0", 
            "UmVmcmVzaFRpbWVPblJlYWRSZXF1ZXN0GiIuZHJpdmVycy5TZXRSZWZyZXNo", 
            "VGltZU9uUmVhZFJlcGx5ElcKEVNldFRyaWdnZXJPbldyaXRlEiEuZHJpdmVy", 
            "cy5TZXRUcmlnZ2VyT25Xcml0ZVJlcXVlc3QaHy5kcml2ZXJzLlNldFRyaWdn", 
            "ZXJPbldyaXRlUmVwbHkSYAoUU2V0VGFnQ2hhbmdlZE9uV3JpdGUSJC5kcml2", 
            "ZXJzLlNldFRhZ0NoYW5nZWRPbldyaXRlUmVxdWVzdBoiLmRyaXZlcnMuU2V0", 
            "VGFnQ2hhbmdlZE9uV3JpdGVSZXBseRJRCg9HZXREcml2ZXJIZWFkZXISHy5k", 
            "cml2ZXJzLkdldERyaXZlckhlYWRlclJlcXVlc3QaHS5kcml2ZXJzLkdldERy", 
            "aXZlckhlYWRlclJlcGx5ElcKEUdldERyaXZlclRhZ3NMaXN0EiEuZHJpdmVy", 
            "cy5HZXREcml2ZXJUYWdzTGlzdFJlcXVlc3QaHy5kcml2ZXJzLkdldERyaXZl", 
            "clRhZ3NMaXN0UmVwbHkSVAoQU2V0RHJpdmVySGVhZGVycxIgLmRyaXZlcnMu", 
            "U2V0RHJpdmVySGVhZGVyc1JlcXVlc3QaHi5kcml2ZXJzLlNldERyaXZlckhl", 
            "YWRlcnNSZXBseRJOCg5UYWdJbnRlZ3JhdGlvbhIeLmRyaXZlcnMuVGFnSW50", 
            "ZWdyYXRpb25SZXF1ZXN0GhwuZHJpdmVycy5UYWdJbnRlZ3JhdGlvblJlcGx5", 
            "QhOqAhBHcnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="));
      // The empty array declares that the schema imports no other descriptors, and the outer
      // info's two nulls mean no top-level enums and no extensions. The inner array is paired with
      // the schema's messages by position, not by name, and each property-name array is paired
      // with that message's fields in declaration order. For example, the four names given for
      // CreateDriverRequest bind to its first four fields. The four trailing nulls in each entry
      // mean no oneofs, nested enums, extensions or nested types. Adding, removing or reordering
      // entries without regenerating the literal breaks this pairing.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDriverRequest), global::GrpcProto.Protos.CreateDriverRequest.Parser, new[]{ "ChannelName", "DocName", "Type", "Config" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteDriverRequest), global::GrpcProto.Protos.DeleteDriverRequest.Parser, new[]{ "DocName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsDriverRequest), global::GrpcProto.Protos.AppendTagsDriverRequest.Parser, new[]{ "DocName", "Type", "Config", "Overwrite" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsDriverRequest), global::GrpcProto.Protos.RemoveTagsDriverRequest.Parser, new[]{ "DocName", "Type", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnReadRequest), global::GrpcProto.Protos.SetTriggerOnReadRequest.Parser, new[]{ "DocName", "Type", "Enable", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest), global::GrpcProto.Protos.SetRefreshTimeOnReadRequest.Parser, new[]{ "DocName", "Type", "Enable", "Time" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnWriteRequest), global::GrpcProto.Protos.SetTriggerOnWriteRequest.Parser, new[]{ "DocName", "Type", "Enable", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTagChangedOnWriteRequest), global::GrpcProto.Protos.SetTagChangedOnWriteRequest.Parser, new[]{ "DocName", "Type", "Enable" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverHeaderRequest), global::GrpcProto.Protos.GetDriverHeaderRequest.Parser, new[]{ "DocName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverTagsListRequest), global::GrpcProto.Protos.GetDriverTagsListRequest.Parser, new[]{ "DocName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetDriverHeadersRequest), global::GrpcProto.Protos.SetDriverHeadersRequest.Parser, new[]{ "DocName", "Type", "Infos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationRequest), global::GrpcProto.Protos.TagIntegrationRequest.Parser, new[]{ "TagDocument", "Items", "DriverPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDriverReply), global::GrpcProto.Protos.CreateDriverReply.Parser, new[]{ "HasCreated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteDriverReply), global::GrpcProto.Protos.DeleteDriverReply.Parser, new[]{ "HasDeleted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsDriverReply), global::GrpcProto.Protos.AppendTagsDriverReply.Parser, new[]{ "HasAppended" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsDriverReply), global::GrpcProto.Protos.RemoveTagsDriverReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnReadReply), global::GrpcProto.Protos.SetTriggerOnReadReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetRefreshTimeOnReadReply), global::GrpcProto.Protos.SetRefreshTimeOnReadReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnWriteReply), global::GrpcProto.Protos.SetTriggerOnWriteReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTagChangedOnWriteReply), global::GrpcProto.Protos.SetTagChangedOnWriteReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverHeaderReply), global::GrpcProto.Protos.GetDriverHeaderReply.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverTagsListReply), global::GrpcProto.Protos.GetDriverTagsListReply.Parser, new[]{ "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetDriverHeadersReply), global::GrpcProto.Protos.SetDriverHeadersReply.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationReply), global::GrpcProto.Protos.TagIntegrationReply.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsDriverProto), global::GrpcProto.Protos.AppendTagsDriverProto.Parser, new[]{ "TagName", "Config" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ConfigurationItem), global::GrpcProto.Protos.ConfigurationItem.Parser, new[]{ "Name", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationItem), global::GrpcProto.Protos.TagIntegrationItem.Parser, new[]{ "TagName", "TagType", "Comm" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationCommItem), global::GrpcProto.Protos.TagIntegrationCommItem.Parser, new[]{ "Key", "Value" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
