#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/logger.proto</summary>
  public static class LoggerReflection {

    /// <summary>File descriptor for Protos/logger.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The field is returned as is. Any access to this property first triggers the static
      // constructor, so a caller sees either the finished descriptor or a
      // TypeInitializationException, never a half-built value.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor is the only place that assigns this field, and it does so once. If
    /// building the descriptor throws, the whole type becomes unusable: every later access to
    /// Descriptor rethrows as TypeInitializationException instead of retrying.
    /// </summary>
    private static pbr::FileDescriptor? descriptor;

    /// <summary>
    /// The CLR runs this once, under its own lock, so concurrent first readers all wait for the
    /// same result. The steps must stay in this order: the bytes are decoded first because
    /// FromGeneratedCode needs them. Reading TimestampReflection.Descriptor in the dependency array
    /// initializes that type before this descriptor is linked, so references to the Timestamp type
    /// can resolve.
    /// </summary>
    static LoggerReflection() {
      // The chunks are joined into one base64 string; the split only keeps the lines short.
      // FromBase64String throws FormatException if the text is not valid base64, and even a valid
      // edit changes the serialized schema that FromGeneratedCode must parse. Any edit here must
      // therefore stay in step with the type table below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNQcm90b3MvbG9nZ2VyLnByb3RvEgZsb2dnZXIaH2dvb2dsZS9wcm90b2J1",
            "Zi90aW1lc3RhbXAucHJvdG8iFAoSaGFzTWVzc2FnZXNSZXF1ZXN0IhQKEmdl",
            "dE1lc3NhZ2VzUmVxdWVzdCInChRvdXRwdXRNZXNzYWdlUmVxdWVzdBIPCgdt",
            "ZXNzYWdlGAEgASgJIkIKFW91dHB1dE1lc3NhZ2UxUmVxdWVzdBIpCgdtZXNz",
            "YWdlGAEgASgLMhgubG9nZ2VyLk1lc3NhZ2VEYXRhUHJvdG8izAgKGlVwZGF0",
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
            "ZHMSEgoKYWxsRHJpdmVycxgnIAEoCBIcChRzb3VyY2VSdWxlQmFzZWRCYXNp",
            "YxgoIAEoCBIfChdzb3VyY2VSdWxlQmFzZWRBZHZhbmNlZBgpIAEoCBItCg1y",
            "YnNDb25maWd1cmVkGCogAygLMhYubG9nZ2VyLlJic0NvbmZpZ3VyZWRzEg4K",
            "BkFsbFJicxgrIAEoCCI1CidDaGVja0xvZ0luZm9ybWF0aW9uQ2hhbmdlZFN0",
            "cmVhbVJlcXVlc3QSCgoCaWQYASABKAkiJwoQaGFzTWVzc2FnZXNSZXBseRIT",
            "CgtoYXNNZXNzYWdlcxgBIAEoCCI+ChBnZXRNZXNzYWdlc1JlcGx5EioKCG1l",
            "c3NhZ2VzGAEgAygLMhgubG9nZ2VyLk1lc3NhZ2VEYXRhUHJvdG8iFAoSb3V0",
            "cHV0TWVzc2FnZVJlcGx5IhUKE291dHB1dE1lc3NhZ2UxUmVwbHkiGgoYVXBk",
            "YXRlUnVudGltZUxvZ2dlclJlcGx5IoACChBNZXNzYWdlRGF0YVByb3RvEigK",
            "BGRhdGUYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEg8KB21l",
            "c3NhZ2UYAiABKAkSDAoEdHlwZRgDIAEoBRIMCgRmaWxlGAQgASgJEgwKBHBh",
            "dGgYBSABKAkSLwoJcmVmZXJlbmNlGAYgASgLMhwubG9nZ2VyLkVkaXRvclJl",
            "ZmVyZW5jZVByb3RvEhAKCHNldmVyaXR5GAcgASgFEgwKBGxpbmUYCCABKAkS",
            "GAoQZXhjZXB0aW9uTWVzc2FnZRgJIAEoCRIcChRleGNlcHRpb25TdHJhY2tU",
            "cmFjZRgKIAEoCSI0ChRFZGl0b3JSZWZlcmVuY2VQcm90bxIMCgR0eXBlGAEg",
            "ASgJEg4KBnNvdXJjZRgCIAEoBSI2ChFEcml2ZXJDb25maWd1cmVkcxIPCgdk",
            "b2NUeXBlGAEgASgJEhAKCGRvY3NOYW1lGAIgAygJIjMKDlJic0NvbmZpZ3Vy",
            "ZWRzEg8KB3J1bGVTZXQYASABKAkSEAoIZG9jc05hbWUYAiADKAkygwQKBkxv",
            "Z2dlchJDCgtoYXNNZXNzYWdlcxIaLmxvZ2dlci5oYXNNZXNzYWdlc1JlcXVl",
            "c3QaGC5sb2dnZXIuaGFzTWVzc2FnZXNSZXBseRJDCgtnZXRNZXNzYWdlcxIa",
            "LmxvZ2dlci5nZXRNZXNzYWdlc1JlcXVlc3QaGC5sb2dnZXIuZ2V0TWVzc2Fn",
            "ZXNSZXBseRJJCg1vdXRwdXRNZXNzYWdlEhwubG9nZ2VyLm91dHB1dE1lc3Nh",
            "Z2VSZXF1ZXN0GhoubG9nZ2VyLm91dHB1dE1lc3NhZ2VSZXBseRJMCg5vdXRw",
            "dXRNZXNzYWdlMRIdLmxvZ2dlci5vdXRwdXRNZXNzYWdlMVJlcXVlc3QaGy5s",
            "b2dnZXIub3V0cHV0TWVzc2FnZTFSZXBseRJbChNVcGRhdGVSdW50aW1lTG9n",
            "Z2VyEiIubG9nZ2VyLlVwZGF0ZVJ1bnRpbWVMb2dnZXJSZXF1ZXN0GiAubG9n",
            "Z2VyLlVwZGF0ZVJ1bnRpbWVMb2dnZXJSZXBseRJ5CiBDaGVja0xvZ0luZm9y",
            "bWF0aW9uQ2hhbmdlZFN0cmVhbRIvLmxvZ2dlci5DaGVja0xvZ0luZm9ybWF0",
            "aW9uQ2hhbmdlZFN0cmVhbVJlcXVlc3QaIi5sb2dnZXIuVXBkYXRlUnVudGlt",
            "ZUxvZ2dlclJlcXVlc3QwAUITqgIQR3JwY1Byb3RvLlByb3Rvc2IGcHJvdG8z"
          ));
      // The outer GeneratedClrTypeInfo gets null for top-level enums and extensions and one entry
      // per message. FromGeneratedCode pairs these entries with the message descriptors by
      // position, so their order must follow the order of the messages in the serialized schema.
      // In each entry, the third argument lists the C# property names in field order; they are
      // matched by name when reflection accessors are built, so renaming a property without
      // renaming it here breaks initialization. A null third argument, as for hasMessagesRequest
      // or outputMessageReply, marks a message with no fields. For example, outputMessageRequest
      // and outputMessage1Request each list only "Message", and MessageDataProto lists "Date"
      // first for its Timestamp field. The last four nulls in each entry mean that message has no
      // oneofs, nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasMessagesRequest), global::GrpcProto.Protos.hasMessagesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getMessagesRequest), global::GrpcProto.Protos.getMessagesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessageRequest), global::GrpcProto.Protos.outputMessageRequest.Parser, new[]{ "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessage1Request), global::GrpcProto.Protos.outputMessage1Request.Parser, new[]{ "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest), global::GrpcProto.Protos.UpdateRuntimeLoggerRequest.Parser, new[]{ "LogLevel", "SaveDumps", "DaysToKeepDumpFiles", "SaveRuntimeLogFiles", "NumberOfRuntimeLogFilesToKeep", "SourceAll", "SourceAlarm", "SourceAudit", "SourceDatabase", "SourceDriver", "SourceDriverProtocolAnalyzer", "SourceDriverRead", "SourceDriverWrite", "SourceGraphics", "SourceHistory", "SourceOPC", "SourceOPCRead", "SourceOPCWrite", "SourceOPCHDA", "SourceOpcUaClient", "SourceOpcUaServer", "SourceUserMessage", "SourcePI", "SourcePIRead", "SourcePIWrite", "SourceRecipe", "SourceReport", "SourceSecurity", "SourceService", "SourceSystem", "SourceTags", "SourceTrigger", "SourceTunneling", "SourceViewer", "SourceVXL", "SourceWeb", "TagsFilter", "DriversConfigured", "AllDrivers", "SourceRuleBasedBasic", "SourceRuleBasedAdvanced", "RbsConfigured", "AllRbs" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest), global::GrpcProto.Protos.CheckLogInformationChangedStreamRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasMessagesReply), global::GrpcProto.Protos.hasMessagesReply.Parser, new[]{ "HasMessages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getMessagesReply), global::GrpcProto.Protos.getMessagesReply.Parser, new[]{ "Messages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessageReply), global::GrpcProto.Protos.outputMessageReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessage1Reply), global::GrpcProto.Protos.outputMessage1Reply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateRuntimeLoggerReply), global::GrpcProto.Protos.UpdateRuntimeLoggerReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.MessageDataProto), global::GrpcProto.Protos.MessageDataProto.Parser, new[]{ "Date", "Message", "Type", "File", "Path", "Reference", "Severity", "Line", "ExceptionMessage", "ExceptionStrackTrace" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.EditorReferenceProto), global::GrpcProto.Protos.EditorReferenceProto.Parser, new[]{ "Type", "Source" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DriverConfigureds), global::GrpcProto.Protos.DriverConfigureds.Parser, new[]{ "DocType", "DocsName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RbsConfigureds), global::GrpcProto.Protos.RbsConfigureds.Parser, new[]{ "RuleSet", "DocsName" }, null, null, null, null)
          }));
    }
  }
}

#endregion
