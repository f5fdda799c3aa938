#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/drivers.proto</summary>
  public static partial class DriversReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/drivers.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The getter just returns the cached field. C# runs the static constructor before the first
      // access to any static member, so callers never see the field unset. If that constructor
      // threw, this access and every later one throws TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this field, so every caller in the process gets the same
    /// descriptor instance. Nothing resets or rebuilds it afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor at most once per type, with its own locking, so concurrent
    /// first callers do not race. The steps must stay in this order because building the descriptor
    /// needs the decoded bytes. Any exception here, such as a FormatException from bad base64 or a
    /// parse error in FromGeneratedCode, leaves the type unusable for the rest of the process.
    /// </summary>
    static DriversReflection() {
      // The chunks are concatenated in the listed order before decoding, and base64 is positional.
      // Reordering, dropping or editing any chunk changes or corrupts the decoded bytes, and the
      // failure shows up as an exception when the class is first used. The result is the
      // serialized form of the schema's descriptor, which FromGeneratedCode parses in the next
      // step.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvZHJpdmVycy5wcm90bxIHZHJpdmVycyJgChNDcmVhdGVEcml2",
            "ZXJSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoEdHlwZRgCIAEoCRIqCgZj",
            "b25maWcYAyADKAsyGi5kcml2ZXJzLkNvbmZpZ3VyYXRpb25JdGVtIjQKE0Rl",
            "bGV0ZURyaXZlclJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0eXBlGAIg",
            "ASgJInsKF0FwcGVuZFRhZ3NEcml2ZXJSZXF1ZXN0Eg8KB2RvY05hbWUYASAB",
            "KAkSDAoEdHlwZRgCIAEoCRIuCgZjb25maWcYAyADKAsyHi5kcml2ZXJzLkFw",
            "cGVuZFRhZ3NEcml2ZXJQcm90bxIRCglvdmVyd3JpdGUYBCABKAgiRgoXUmVt",
            "b3ZlVGFnc0RyaXZlclJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0eXBl",
            "GAIgASgJEgwKBHRhZ3MYAyADKAkiVQoXU2V0VHJpZ2dlck9uUmVhZFJlcXVl",
            "c3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJEg4KBmVuYWJsZRgD",
            "IAEoCBILCgN0YWcYBCABKAkiWgobU2V0UmVmcmVzaFRpbWVPblJlYWRSZXF1",
            "ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoEdHlwZRgCIAEoCRIOCgZlbmFibGUY",
            "AyABKAgSDAoEdGltZRgEIAEoBSJWChhTZXRUcmlnZ2VyT25Xcml0ZVJlcXVl",
            "c3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJEg4KBmVuYWJsZRgD",
            "IAEoCBILCgN0YWcYBCABKAkiTAobU2V0VGFnQ2hhbmdlZE9uV3JpdGVSZXF1",
            "ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoEdHlwZRgCIAEoCRIOCgZlbmFibGUY",
            "AyABKAgiNwoWR2V0RHJpdmVySGVhZGVyUmVxdWVzdBIPCgdkb2NOYW1lGAEg",
            "ASgJEgwKBHR5cGUYAiABKAkiOQoYR2V0RHJpdmVyVGFnc0xpc3RSZXF1ZXN0",
            "Eg8KB2RvY05hbWUYASABKAkSDAoEdHlwZRgCIAEoCSJjChdTZXREcml2ZXJI",
            "ZWFkZXJzUmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEgwKBHR5cGUYAiABKAkS",
            "KQoFaW5mb3MYAyADKAsyGi5kcml2ZXJzLkNvbmZpZ3VyYXRpb25JdGVtImwK",
            "FVRhZ0ludGVncmF0aW9uUmVxdWVzdBITCgt0YWdEb2N1bWVudBgBIAEoCRIq",
            "CgVpdGVtcxgCIAMoCzIbLmRyaXZlcnMuVGFnSW50ZWdyYXRpb25JdGVtEhIK",
            "CmRyaXZlclBhdGgYAyABKAkiJwoRQ3JlYXRlRHJpdmVyUmVwbHkSEgoKaGFz",
            "Q3JlYXRlZBgBIAEoCCInChFEZWxldGVEcml2ZXJSZXBseRISCgpoYXNEZWxl",
            "dGVkGAEgASgIIiwKFUFwcGVuZFRhZ3NEcml2ZXJSZXBseRITCgtoYXNBcHBl",
            "bmRlZBgBIAEoCCIrChVSZW1vdmVUYWdzRHJpdmVyUmVwbHkSEgoKaGFzUmVt",
            "b3ZlZBgBIAEoCCIqChVTZXRUcmlnZ2VyT25SZWFkUmVwbHkSEQoJaGFzU2V0",
            "dGVkGAEgASgIIi4KGVNldFJlZnJlc2hUaW1lT25SZWFkUmVwbHkSEQoJaGFz",
            "U2V0dGVkGAEgASgIIisKFlNldFRyaWdnZXJPbldyaXRlUmVwbHkSEQoJaGFz",
            "U2V0dGVkGAEgASgIIi4KGVNldFRhZ0NoYW5nZWRPbldyaXRlUmVwbHkSEQoJ",
            "aGFzU2V0dGVkGAEgASgIIiYKFEdldERyaXZlckhlYWRlclJlcGx5Eg4KBmhl",
            "YWRlchgBIAMoCSImChZHZXREcml2ZXJUYWdzTGlzdFJlcGx5EgwKBHRhZ3MY",
            "ASADKAkiJwoVU2V0RHJpdmVySGVhZGVyc1JlcGx5Eg4KBnN0YXR1cxgBIAEo",
            "BSIlChNUYWdJbnRlZ3JhdGlvblJlcGx5Eg4KBnN0YXR1cxgBIAEoBSJUChVB",
            "cHBlbmRUYWdzRHJpdmVyUHJvdG8SDwoHdGFnTmFtZRgBIAEoCRIqCgZjb25m",
            "aWcYAiADKAsyGi5kcml2ZXJzLkNvbmZpZ3VyYXRpb25JdGVtIjAKEUNvbmZp",
            "Z3VyYXRpb25JdGVtEgwKBG5hbWUYASABKAkSDQoFdmFsdWUYAiABKAkiZQoS",
            "VGFnSW50ZWdyYXRpb25JdGVtEg8KB1RhZ05hbWUYASABKAkSDwoHVGFnVHlw",
            "ZRgCIAEoCRItCgRDb21tGAMgAygLMh8uZHJpdmVycy5UYWdJbnRlZ3JhdGlv",
            "bkNvbW1JdGVtIjQKFlRhZ0ludGVncmF0aW9uQ29tbUl0ZW0SCwoDS2V5GAEg",
            "ASgJEg0KBVZhbHVlGAIgASgJMo4ICgdEcml2ZXJzEkgKDENyZWF0ZURyaXZl",
            "chIcLmRyaXZlcnMuQ3JlYXRlRHJpdmVyUmVxdWVzdBoaLmRyaXZlcnMuQ3Jl",
            "YXRlRHJpdmVyUmVwbHkSSAoMRGVsZXRlRHJpdmVyEhwuZHJpdmVycy5EZWxl",
            "dGVEcml2ZXJSZXF1ZXN0GhouZHJpdmVycy5EZWxldGVEcml2ZXJSZXBseRJU",
            "ChBBcHBlbmRUYWdzRHJpdmVyEiAuZHJpdmVycy5BcHBlbmRUYWdzRHJpdmVy",
            "UmVxdWVzdBoeLmRyaXZlcnMuQXBwZW5kVGFnc0RyaXZlclJlcGx5ElQKEFJl",
            "bW92ZVRhZ3NEcml2ZXISIC5kcml2ZXJzLlJlbW92ZVRhZ3NEcml2ZXJSZXF1",
            "ZXN0Gh4uZHJpdmVycy5SZW1vdmVUYWdzRHJpdmVyUmVwbHkSVAoQU2V0VHJp",
            "Z2dlck9uUmVhZBIgLmRyaXZlcnMuU2V0VHJpZ2dlck9uUmVhZFJlcXVlc3Qa",
            "Hi5kcml2ZXJzLlNldFRyaWdnZXJPblJlYWRSZXBseRJgChRTZXRSZWZyZXNo",
            "VGltZU9uUmVhZBIkLmRyaXZlcnMuU2V0UmVmcmVzaFRpbWVPblJlYWRSZXF1",
            "ZXN0GiIuZHJpdmVycy5TZXRSZWZyZXNoVGltZU9uUmVhZFJlcGx5ElcKEVNl",
            "dFRyaWdnZXJPbldyaXRlEiEuZHJpdmVycy5TZXRUcmlnZ2VyT25Xcml0ZVJl",
            "cXVlc3QaHy5kcml2ZXJzLlNldFRyaWdnZXJPbldyaXRlUmVwbHkSYAoUU2V0",
            "VGFnQ2hhbmdlZE9uV3JpdGUSJC5kcml2ZXJzLlNldFRhZ0NoYW5nZWRPbldy",
            "aXRlUmVxdWVzdBoiLmRyaXZlcnMuU2V0VGFnQ2hhbmdlZE9uV3JpdGVSZXBs",
            "eRJRCg9HZXREcml2ZXJIZWFkZXISHy5kcml2ZXJzLkdldERyaXZlckhlYWRl",
            "clJlcXVlc3QaHS5kcml2ZXJzLkdldERyaXZlckhlYWRlclJlcGx5ElcKEUdl",
            "dERyaXZlclRhZ3NMaXN0EiEuZHJpdmVycy5HZXREcml2ZXJUYWdzTGlzdFJl",
            "cXVlc3QaHy5kcml2ZXJzLkdldERyaXZlclRhZ3NMaXN0UmVwbHkSVAoQU2V0",
            "RHJpdmVySGVhZGVycxIgLmRyaXZlcnMuU2V0RHJpdmVySGVhZGVyc1JlcXVl",
            "c3QaHi5kcml2ZXJzLlNldERyaXZlckhlYWRlcnNSZXBseRJOCg5UYWdJbnRl",
            "Z3JhdGlvbhIeLmRyaXZlcnMuVGFnSW50ZWdyYXRpb25SZXF1ZXN0GhwuZHJp",
            "dmVycy5UYWdJbnRlZ3JhdGlvblJlcGx5QhOqAhBHcnBjUHJvdG8uUHJvdG9z",
            "YgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDriverRequest), global::GrpcProto.Protos.CreateDriverRequest.Parser, new[]{ "DocName", "Type", "Config" }, null, null, null, null),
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

#endregion Designer generated code
