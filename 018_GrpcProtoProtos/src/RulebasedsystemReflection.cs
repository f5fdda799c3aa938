#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using sc = global::System.Collections;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/rulebasedsystem.proto</summary>
  public static class RulebasedsystemReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/rulebasedsystem.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor cached by the static constructor. The runtime finishes type
      // initialization before this getter runs, so the value is already set. If initialization
      // threw, every access raises TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Written exactly once, in the static constructor, and only read afterwards. No other code in
    /// this class assigns it, so the shared state is effectively immutable after startup.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Type initializer; it runs once per application domain, and the runtime makes it thread-safe.
    /// A failure at any step here leaves the whole class unusable for the rest of the process.
    /// </summary>
    static RulebasedsystemReflection() {
      // The serialized descriptor is split into short base64 literals that string.Concat joins
      // back into one string before decoding. Convert.FromBase64String throws FormatException on
      // malformed input, which would surface as TypeInitializationException. Editing any fragment
      // by hand corrupts the bytes, so the pieces must stay exactly as emitted.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxQcm90b3MvcnVsZWJhc2Vkc3lzdGVtLnByb3RvEg9ydWxlYmFzZWRzeXN0",
            "ZW0iLAoTUnVuRmxvd2NoYXJ0UmVxdWVzdBIVCg1mbG93Y2hhcnROYW1lGAEg",
            "ASgJIi4KF1J1bkFsbEZsb3djaGFydHNSZXF1ZXN0EhMKC3J1bGVTZXROYW1l",
            "GAEgASgJIi0KFFN0b3BGbG93Y2hhcnRSZXF1ZXN0EhUKDWZsb3djaGFydE5h",
            "bWUYASABKAkiLwoYU3RvcEFsbEZsb3djaGFydHNSZXF1ZXN0EhMKC3J1bGVT",
            "ZXROYW1lGAEgASgJIi0KFlJlc2V0QXNzZXJ0aW9uc1JlcXVlc3QSEwoLcnVs",
            "ZVNldE5hbWUYASABKAkiQgoXSW5zZXJ0QXNzZXJ0aW9uc1JlcXVlc3QSEwoL",
            "cnVsZVNldE5hbWUYASABKAkSEgoKYXNzZXJ0aW9ucxgCIAMoCSJCChdEZWxl",
            "dGVBc3NlcnRpb25zUmVxdWVzdBITCgtydWxlU2V0TmFtZRgBIAEoCRISCgph",
            "c3NlcnRpb25zGAIgAygJIkgKIURlbGV0ZUFzc2VydGlvbnNDb250YWluaW5n",
            "UmVxdWVzdBITCgtydWxlU2V0TmFtZRgBIAEoCRIOCgZmaWx0ZXIYAiABKAki",
            "KwoUR2V0QXNzZXJ0aW9uc1JlcXVlc3QSEwoLcnVsZVNldE5hbWUYASABKAki",
            "IwoRUnVuRmxvd2NoYXJ0UmVwbHkSDgoGcmVzdWx0GAEgASgFIicKFVJ1bkFs",
            "bEZsb3djaGFydHNSZXBseRIOCgZyZXN1bHQYASABKAUiJAoSU3RvcEZsb3dj",
            "aGFydFJlcGx5Eg4KBnJlc3VsdBgBIAEoBSIoChZTdG9wQWxsRmxvd2NoYXJ0",
            "c1JlcGx5Eg4KBnJlc3VsdBgBIAEoBSImChRSZXNldEFzc2VydGlvbnNSZXBs",
            "eRIOCgZyZXN1bHQYASABKAUiJwoVSW5zZXJ0QXNzZXJ0aW9uc1JlcGx5Eg4K",
            "BnJlc3VsdBgBIAEoBSInChVEZWxldGVBc3NlcnRpb25zUmVwbHkSDgoGcmVz",
            "dWx0GAEgASgFIjEKH0RlbGV0ZUFzc2VydGlvbnNDb250YWluaW5nUmVwbHkS",
            "DgoGcmVzdWx0GAEgASgFIiQKEkdldEFzc2VydGlvbnNSZXBseRIOCgZyZXN1",
            "bHQYASADKAkyqAcKD1J1bGVCYXNlZFN5c3RlbRJYCgxSdW5GbG93Y2hhcnQS",
            "JC5ydWxlYmFzZWRzeXN0ZW0uUnVuRmxvd2NoYXJ0UmVxdWVzdBoiLnJ1bGVi",
            "YXNlZHN5c3RlbS5SdW5GbG93Y2hhcnRSZXBseRJkChBSdW5BbGxGbG93Y2hh",
            "cnRzEigucnVsZWJhc2Vkc3lzdGVtLlJ1bkFsbEZsb3djaGFydHNSZXF1ZXN0",
            "GiYucnVsZWJhc2Vkc3lzdGVtLlJ1bkFsbEZsb3djaGFydHNSZXBseRJbCg1T",
            "dG9wRmxvd2NoYXJ0EiUucnVsZWJhc2Vkc3lzdGVtLlN0b3BGbG93Y2hhcnRS",
            "ZXF1ZXN0GiMucnVsZWJhc2Vkc3lzdGVtLlN0b3BGbG93Y2hhcnRSZXBseRJn",
            "ChFTdG9wQWxsRmxvd2NoYXJ0cxIpLnJ1bGViYXNlZHN5c3RlbS5TdG9wQWxs",
            "Rmxvd2NoYXJ0c1JlcXVlc3QaJy5ydWxlYmFzZWRzeXN0ZW0uU3RvcEFsbEZs",
            "b3djaGFydHNSZXBseRJhCg9SZXNldEFzc2VydGlvbnMSJy5ydWxlYmFzZWRz",
            "eXN0ZW0uUmVzZXRBc3NlcnRpb25zUmVxdWVzdBolLnJ1bGViYXNlZHN5c3Rl",
            "bS5SZXNldEFzc2VydGlvbnNSZXBseRJkChBJbnNlcnRBc3NlcnRpb25zEigu",
            "cnVsZWJhc2Vkc3lzdGVtLkluc2VydEFzc2VydGlvbnNSZXF1ZXN0GiYucnVs",
            "ZWJhc2Vkc3lzdGVtLkluc2VydEFzc2VydGlvbnNSZXBseRJkChBEZWxldGVB",
            "c3NlcnRpb25zEigucnVsZWJhc2Vkc3lzdGVtLkRlbGV0ZUFzc2VydGlvbnNS",
            "ZXF1ZXN0GiYucnVsZWJhc2Vkc3lzdGVtLkRlbGV0ZUFzc2VydGlvbnNSZXBs",
            "eRKCAQoaRGVsZXRlQXNzZXJ0aW9uc0NvbnRhaW5pbmcSMi5ydWxlYmFzZWRz",
            "eXN0ZW0uRGVsZXRlQXNzZXJ0aW9uc0NvbnRhaW5pbmdSZXF1ZXN0GjAucnVs",
            "ZWJhc2Vkc3lzdGVtLkRlbGV0ZUFzc2VydGlvbnNDb250YWluaW5nUmVwbHkS",
            "WwoNR2V0QXNzZXJ0aW9ucxIlLnJ1bGViYXNlZHN5c3RlbS5HZXRBc3NlcnRp",
            "b25zUmVxdWVzdBojLnJ1bGViYXNlZHN5c3RlbS5HZXRBc3NlcnRpb25zUmVw",
            "bHlCE6oCEEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
      // The empty FileDescriptor array declares that this descriptor depends on no other proto
      // files. In the outer GeneratedClrTypeInfo, the two nulls mean no top-level enums and no
      // extensions. The inner array lists message types, and it must follow the same order as the
      // messages in the serialized descriptor, because entries are matched by position; reordering
      // would bind fields to the wrong classes. Each entry supplies the CLR type, its static
      // Parser, and property names in field order, with nulls for oneofs, nested enums, extensions
      // and nested types. For example, InsertAssertionsRequest maps its first field to RuleSetName
      // and its second to Assertions. Each reply type exposes a single Result property.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunFlowchartRequest), global::GrpcProto.Protos.RunFlowchartRequest.Parser, new[]{"FlowchartName"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunAllFlowchartsRequest), global::GrpcProto.Protos.RunAllFlowchartsRequest.Parser, new[]{"RuleSetName"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopFlowchartRequest), global::GrpcProto.Protos.StopFlowchartRequest.Parser, new[]{"FlowchartName"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopAllFlowchartsRequest), global::GrpcProto.Protos.StopAllFlowchartsRequest.Parser, new[]{"RuleSetName"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ResetAssertionsRequest), global::GrpcProto.Protos.ResetAssertionsRequest.Parser, new[]{"RuleSetName"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InsertAssertionsRequest), global::GrpcProto.Protos.InsertAssertionsRequest.Parser, new[]{"RuleSetName", "Assertions"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteAssertionsRequest), global::GrpcProto.Protos.DeleteAssertionsRequest.Parser, new[]{"RuleSetName", "Assertions"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteAssertionsContainingRequest), global::GrpcProto.Protos.DeleteAssertionsContainingRequest.Parser, new[]{"RuleSetName", "Filter"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAssertionsRequest), global::GrpcProto.Protos.GetAssertionsRequest.Parser, new[]{"RuleSetName"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunFlowchartReply), global::GrpcProto.Protos.RunFlowchartReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunAllFlowchartsReply), global::GrpcProto.Protos.RunAllFlowchartsReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopFlowchartReply), global::GrpcProto.Protos.StopFlowchartReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopAllFlowchartsReply), global::GrpcProto.Protos.StopAllFlowchartsReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ResetAssertionsReply), global::GrpcProto.Protos.ResetAssertionsReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InsertAssertionsReply), global::GrpcProto.Protos.InsertAssertionsReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteAssertionsReply), global::GrpcProto.Protos.DeleteAssertionsReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteAssertionsContainingReply), global::GrpcProto.Protos.DeleteAssertionsContainingReply.Parser, new[]{"Result"}, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAssertionsReply), global::GrpcProto.Protos.GetAssertionsReply.Parser, new[]{"Result"}, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
