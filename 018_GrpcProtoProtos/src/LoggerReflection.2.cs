#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/logger.proto</summary>
  public static class LoggerReflection {
    /// <summary>
    /// Only the static constructor assigns this field, so after type initialization every caller
    /// shares the same descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs the static constructor before this getter is first used, so callers see the
    /// built descriptor rather than null. If that constructor throws, the type stays uninitialized
    /// and every later access raises TypeInitializationException instead of returning a partial
    /// result.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once, and thread-safely, under the CLR's type-initialization rules. Decoding has to
    /// come before FromGeneratedCode because that call consumes the decoded bytes, and both steps
    /// finish before Descriptor can be read.
    /// </summary>
    static LoggerReflection() {
      // string.Concat joins the chunks with no separator, so the split points only serve line
      // length and the result is one base64 string holding a serialized file descriptor. Malformed
      // text would make FromBase64String throw FormatException, which surfaces to callers as a
      // type-initialization failure.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNQcm90b3MvbG9nZ2VyLnByb3RvEgZsb2dnZXIaH2dvb2dsZS9wcm90b2J1",
            "Zi90aW1lc3RhbXAucHJvdG8iFAoSaGFzTWVzc2FnZXNSZXF1ZXN0IhQKEmdl",
            "dE1lc3NhZ2VzUmVxdWVzdCInChRvdXRwdXRNZXNzYWdlUmVxdWVzdBIPCgdt",
            "ZXNzYWdlGAEgASgJIkIKFW91dHB1dE1lc3NhZ2UxUmVxdWVzdBIpCgdtZXNz",
            "YWdlGAEgASgLMhgubG9nZ2VyLk1lc3NhZ2VEYXRhUHJvdG8izgcKGlVwZGF0",
            "ZVJ1bnRpbWVMb2dnZXJSZXF1ZXN0EhAKCGxvZ0xldmVsGAEgASgFEhEKCXNh",
            "dmVEdW1wcxgCIAEoCBIbChNkYXlzVG9LZWVwRHVtcEZpbGVzGAMgASgFEhsK",
            "E3NhdmVSdW50aW1lTG9nRmlsZXMYBCABKAgSJQodbnVtYmVyT2ZSdW50aW1l",
            "TG9nRmlsZXNUb0tlZXAYBSABKAUSEQoJc291cmNlQWxsGAYgASgIEhMKC3Nv",
            "dXJjZUFsYXJtGAcgASgIEhMKC3NvdXJjZUF1ZGl0GAggASgIEhYKDnNvdXJj",
            "ZURhdGFiYXNlGAkgASgIEhQKDHNvdXJjZURyaXZlchgKIAEoCBIkChxzb3Vy",
            "Y2VEcml2ZXJQcm90b2NvbEFuYWx5emVyGAsgASgIEhgKEHNvdXJjZURyaXZl",
            "clJlYWQYDCABKAgSGQoRc291cmNlRHJpdmVyV3JpdGUYDSABKAgSFgoOc291",
            "cmNlR3JhcGhpY3MYDiABKAgSFQoNc291cmNlSGlzdG9yeRgPIAEoCBIRCglz",
            "b3VyY2VPUEMYECABKAgSFQoNc291cmNlT1BDUmVhZBgRIAEoCBIWCg5zb3Vy",
            "Y2VPUENXcml0ZRgSIAEoCBIUCgxzb3VyY2VPUENIREEYEyABKAgSGQoRc291",
            "cmNlT3BjVWFDbGllbnQYFCABKAgSGQoRc291cmNlT3BjVWFTZXJ2ZXIYFSAB",
            "KAgSGQoRc291cmNlVXNlck1lc3NhZ2UYFiABKAgSEAoIc291cmNlUEkYFyAB",
            "KAgSFAoMc291cmNlUElSZWFkGBggASgIEhUKDXNvdXJjZVBJV3JpdGUYGSAB",
            "KAgSFAoMc291cmNlUmVjaXBlGBogASgIEhQKDHNvdXJjZVJlcG9ydBgbIAEo",
            "CBIWCg5zb3VyY2VTZWN1cml0eRgcIAEoCBIVCg1zb3VyY2VTZXJ2aWNlGB0g",
            "ASgIEhQKDHNvdXJjZVN5c3RlbRgeIAEoCBISCgpzb3VyY2VUYWdzGB8gASgI",
            "EhUKDXNvdXJjZVRyaWdnZXIYICABKAgSFwoPc291cmNlVHVubmVsaW5nGCEg",
            "ASgIEhQKDHNvdXJjZVZpZXdlchgiIAEoCBIRCglzb3VyY2VWWEwYIyABKAgS",
            "EQoJc291cmNlV2ViGCQgASgIEhIKCnRhZ3NGaWx0ZXIYJSADKAkSNAoRZHJp",
            "dmVyc0NvbmZpZ3VyZWQYJiADKAsyGS5sb2dnZXIuRHJpdmVyQ29uZmlndXJl",
            "ZHMSEgoKYWxsRHJpdmVycxgnIAEoCCI1CidDaGVja0xvZ0luZm9ybWF0aW9u",
            "Q2hhbmdlZFN0cmVhbVJlcXVlc3QSCgoCaWQYASABKAkiJwoQaGFzTWVzc2Fn",
            "ZXNSZXBseRITCgtoYXNNZXNzYWdlcxgBIAEoCCI+ChBnZXRNZXNzYWdlc1Jl",
            "cGx5EioKCG1lc3NhZ2VzGAEgAygLMhgubG9nZ2VyLk1lc3NhZ2VEYXRhUHJv",
            "dG8iFAoSb3V0cHV0TWVzc2FnZVJlcGx5IhUKE291dHB1dE1lc3NhZ2UxUmVw",
            "bHkiGgoYVXBkYXRlUnVudGltZUxvZ2dlclJlcGx5IoACChBNZXNzYWdlRGF0",
            "YVByb3RvEigKBGRhdGUYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0",
            "YW1wEg8KB21lc3NhZ2UYAiABKAkSDAoEdHlwZRgDIAEoBRIMCgRmaWxlGAQg",
            "ASgJEgwKBHBhdGgYBSABKAkSLwoJcmVmZXJlbmNlGAYgASgLMhwubG9nZ2Vy",
            "LkVkaXRvclJlZmVyZW5jZVByb3RvEhAKCHNldmVyaXR5GAcgASgFEgwKBGxp",
            "bmUYCCABKAkSGAoQZXhjZXB0aW9uTWVzc2FnZRgJIAEoCRIcChRleGNlcHRp",
            "b25TdHJhY2tUcmFjZRgKIAEoCSI0ChRFZGl0b3JSZWZlcmVuY2VQcm90bxIM",
            "CgR0eXBlGAEgASgJEg4KBnNvdXJjZRgCIAEoBSI2ChFEcml2ZXJDb25maWd1",
            "cmVkcxIPCgdkb2NUeXBlGAEgASgJEhAKCGRvY3NOYW1lGAIgAygJMoMECgZM",
            "b2dnZXISQwoLaGFzTWVzc2FnZXMSGi5sb2dnZXIuaGFzTWVzc2FnZXNSZXF1",
            "ZXN0GhgubG9nZ2VyLmhhc01lc3NhZ2VzUmVwbHkSQwoLZ2V0TWVzc2FnZXMS",
            "Gi5sb2dnZXIuZ2V0TWVzc2FnZXNSZXF1ZXN0GhgubG9nZ2VyLmdldE1lc3Nh",
            "Z2VzUmVwbHkSSQoNb3V0cHV0TWVzc2FnZRIcLmxvZ2dlci5vdXRwdXRNZXNz",
            "YWdlUmVxdWVzdBoaLmxvZ2dlci5vdXRwdXRNZXNzYWdlUmVwbHkSTAoOb3V0",
            "cHV0TWVzc2FnZTESHS5sb2dnZXIub3V0cHV0TWVzc2FnZTFSZXF1ZXN0Ghsu",
            "bG9nZ2VyLm91dHB1dE1lc3NhZ2UxUmVwbHkSWwoTVXBkYXRlUnVudGltZUxv",
            "Z2dlchIiLmxvZ2dlci5VcGRhdGVSdW50aW1lTG9nZ2VyUmVxdWVzdBogLmxv",
            "Z2dlci5VcGRhdGVSdW50aW1lTG9nZ2VyUmVwbHkSeQogQ2hlY2tMb2dJbmZv",
            "cm1hdGlvbkNoYW5nZWRTdHJlYW0SLy5sb2dnZXIuQ2hlY2tMb2dJbmZvcm1h",
            "dGlvbkNoYW5nZWRTdHJlYW1SZXF1ZXN0GiIubG9nZ2VyLlVwZGF0ZVJ1bnRp",
            "bWVMb2dnZXJSZXF1ZXN0MAFCE6oCEEdycGNQcm90by5Qcm90b3NiBnByb3Rv",
            "Mw=="));
      // FromGeneratedCode parses the bytes and resolves the file's imports against the dependency
      // array. That array must therefore hold the descriptor of every imported file, here the
      // Timestamp one, already built. Each GeneratedClrTypeInfo is paired with the message at the
      // same index in the file, so entries must follow the descriptor's declaration order. Each
      // property-name array must likewise follow that message's field order. The outer two nulls
      // mean no file-level enums or extensions. In each message entry, a null name array marks a
      // message without fields, and the trailing nulls mean no oneofs, nested enums, extensions or
      // nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasMessagesRequest), global::GrpcProto.Protos.hasMessagesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getMessagesRequest), global::GrpcProto.Protos.getMessagesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessageRequest), global::GrpcProto.Protos.outputMessageRequest.Parser, new[]{ "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessage1Request), global::GrpcProto.Protos.outputMessage1Request.Parser, new[]{ "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest), global::GrpcProto.Protos.UpdateRuntimeLoggerRequest.Parser, new[]{ "LogLevel", "SaveDumps", "DaysToKeepDumpFiles", "SaveRuntimeLogFiles", "NumberOfRuntimeLogFilesToKeep", "SourceAll", "SourceAlarm", "SourceAudit", "SourceDatabase", "SourceDriver", "SourceDriverProtocolAnalyzer", "SourceDriverRead", "SourceDriverWrite", "SourceGraphics", "SourceHistory", "SourceOPC", "SourceOPCRead", "SourceOPCWrite", "SourceOPCHDA", "SourceOpcUaClient", "SourceOpcUaServer", "SourceUserMessage", "SourcePI", "SourcePIRead", "SourcePIWrite", "SourceRecipe", "SourceReport", "SourceSecurity", "SourceService", "SourceSystem", "SourceTags", "SourceTrigger", "SourceTunneling", "SourceViewer", "SourceVXL", "SourceWeb", "TagsFilter", "DriversConfigured", "AllDrivers" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest), global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasMessagesReply), global::GrpcProto.Protos.hasMessagesReply.Parser, new[]{ "HasMessages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getMessagesReply), global::GrpcProto.Protos.getMessagesReply.Parser, new[]{ "Messages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessageReply), global::GrpcProto.Protos.outputMessageReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessage1Reply), global::GrpcProto.Protos.outputMessage1Reply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateRuntimeLoggerReply), global::GrpcProto.Protos.UpdateRuntimeLoggerReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.MessageDataProto), global::GrpcProto.Protos.MessageDataProto.Parser, new[]{ "Date", "Message", "Type", "File", "Path", "Reference", "Severity", "Line", "ExceptionMessage", "ExceptionStrackTrace" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.EditorReferenceProto), global::GrpcProto.Protos.EditorReferenceProto.Parser, new[]{ "Type", "Source" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DriverConfigureds), global::GrpcProto.Protos.DriverConfigureds.Parser, new[]{ "DocType", "DocsName" }, null, null, null, null)
          }));
    }

  }
}

#endregion Designer generated code
