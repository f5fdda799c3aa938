/*
 * Builds the protobuf file descriptor for the logger schema once per process and exposes it
 * through the static Descriptor property. The static constructor decodes an embedded base64 byte
 * string and links it to the well-known Timestamp descriptor. It also registers each generated CLR
 * message class with its parser and property names, so reflection over these messages resolves to
 * those classes. Callers need no setup call, because the first access to any static member runs
 * the constructor before that member's body. A separate static instance field with two internal
 * accessors sits alongside and plays no part in building the descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace GrpcProto.Protos {
  /// <summary>Holder for reflection information generated from Protos/logger.proto</summary>
  public abstract class LoggerReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/logger.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first forces the static constructor to finish, so the value returned
      // is the fully built descriptor rather than null, and later reads return the same cached
      // object.
      get { return descriptor; }
	}

	/// <summary>
	/// The runtime runs this constructor at most once and blocks other threads that touch the class
	/// until it completes, so descriptor is assigned a single time without explicit locking. If
	/// anything inside throws, the type stays unusable and every later access raises a
	/// TypeInitializationException.
	/// </summary>
	static LoggerReflection() {
		// The serialized descriptor is split into short literals that string.Concat joins in this
		// exact order before base64 decoding, because the decoded bytes are parsed as one
		// protobuf-encoded file description. A malformed character makes FromBase64String throw a
		// FormatException.
		byte[] descriptorData = global::System.Convert.FromBase64String(
			string.Concat(
				"ChNQcm90b3MvbG9nZ2VyLnByb3RvEgZsb2dnZXIaH2dvb2dsZS9wcm90b2J1",
				"Zi90aW1lc3RhbXAucHJvdG8iFAoSaGFzTWVzc2FnZXNSZXF1ZXN0IhQKEmdl",
				"dE1lc3NhZ2VzUmVxdWVzdCInChRvdXRwdXRNZXNzYWdlUmVxdWVzdBIPCgdt",
				"ZXNzYWdlGAEgASgJIkIKFW91dHB1dE1lc3NhZ2UxUmVxdWVzdBIpCgdtZXNz",
				"YWdlGAEgASgLMhgubG9nZ2VyLk1lc3NhZ2VEYXRhUHJvdG8irwkKGlVwZGF0",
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
				"BkFsbFJicxgrIAEoCBIdChVzb3VyY2VNYWNoaW5lTGVhcm5pbmcYLCABKAgS",
				"FgoObWxzQ29uZmlndXJlZHMYLSADKAkSDgoGQWxsTWxzGC4gASgIEhoKEnNv",
				"dXJjZURhdGFFeGNoYW5nZRgvIAEoCCI1CidDaGVja0xvZ0luZm9ybWF0aW9u",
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
				"cmVkcxIPCgdkb2NUeXBlGAEgASgJEhAKCGRvY3NOYW1lGAIgAygJIjMKDlJi",
				"c0NvbmZpZ3VyZWRzEg8KB3J1bGVTZXQYASABKAkSEAoIZG9jc05hbWUYAiAD",
				"KAkygwQKBkxvZ2dlchJDCgtoYXNNZXNzYWdlcxIaLmxvZ2dlci5oYXNNZXNz",
				"YWdlc1JlcXVlc3QaGC5sb2dnZXIuaGFzTWVzc2FnZXNSZXBseRJDCgtnZXRN",
				"ZXNzYWdlcxIaLmxvZ2dlci5nZXRNZXNzYWdlc1JlcXVlc3QaGC5sb2dnZXIu",
				"Z2V0TWVzc2FnZXNSZXBseRJJCg1vdXRwdXRNZXNzYWdlEhwubG9nZ2VyLm91",
				"dHB1dE1lc3NhZ2VSZXF1ZXN0GhoubG9nZ2VyLm91dHB1dE1lc3NhZ2VSZXBs",
				"eRJMCg5vdXRwdXRNZXNzYWdlMRIdLmxvZ2dlci5vdXRwdXRNZXNzYWdlMVJl",
				"cXVlc3QaGy5sb2dnZXIub3V0cHV0TWVzc2FnZTFSZXBseRJbChNVcGRhdGVS",
				"dW50aW1lTG9nZ2VyEiIubG9nZ2VyLlVwZGF0ZVJ1bnRpbWVMb2dnZXJSZXF1",
				"ZXN0GiAubG9nZ2VyLlVwZGF0ZVJ1bnRpbWVMb2dnZXJSZXBseRJ5CiBDaGVj",
				"a0xvZ0luZm9ybWF0aW9uQ2hhbmdlZFN0cmVhbRIvLmxvZ2dlci5DaGVja0xv",
				"Z0luZm9ybWF0aW9uQ2hhbmdlZFN0cmVhbVJlcXVlc3QaIi5sb2dnZXIuVXBk",
				"YXRlUnVudGltZUxvZ2dlclJlcXVlc3QwAUITqgIQR3JwY1Byb3RvLlByb3Rv",
				"c2IGcHJvdG8z"));
		// FromGeneratedCode parses the bytes and resolves imports against the dependency array. It
		// pairs each message declared in the data with the type info at the same index in the
		// nested array, so the 15 entries must keep declaration order. Each entry gives the CLR
		// type, its parser and its property names in field order, and null there means the message
		// has no fields. The four trailing nulls mean no oneofs, nested enums, extensions or
		// nested types, and the outer two nulls mean the file declares no top-level enums or
		// extensions. For example, the UpdateRuntimeLoggerRequest entry lists 47 names, and
		// LogLevel pairs with the first declared field.
		descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
			new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
			new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
				new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.hasMessagesRequest), global::GrpcProto.Protos.hasMessagesRequest.Parser, null, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getMessagesRequest), global::GrpcProto.Protos.getMessagesRequest.Parser, null, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessageRequest), global::GrpcProto.Protos.outputMessageRequest.Parser, new[]{ "Message" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.outputMessage1Request), global::GrpcProto.Protos.outputMessage1Request.Parser, new[]{ "Message" }, null, null, null, null),
				new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateRuntimeLoggerRequest), global::GrpcProto.Protos.UpdateRuntimeLoggerRequest.Parser, new[]{ "LogLevel", "SaveDumps", "DaysToKeepDumpFiles", "SaveRuntimeLogFiles", "NumberOfRuntimeLogFilesToKeep", "SourceAll", "SourceAlarm", "SourceAudit", "SourceDatabase", "SourceDriver", "SourceDriverProtocolAnalyzer", "SourceDriverRead", "SourceDriverWrite", "SourceGraphics", "SourceHistory", "SourceOPC", "SourceOPCRead", "SourceOPCWrite", "SourceOPCHDA", "SourceOpcUaClient", "SourceOpcUaServer", "SourceUserMessage", "SourcePI", "SourcePIRead", "SourcePIWrite", "SourceRecipe", "SourceReport", "SourceSecurity", "SourceService", "SourceSystem", "SourceTags", "SourceTrigger", "SourceTunneling", "SourceViewer", "SourceVXL", "SourceWeb", "TagsFilter", "DriversConfigured", "AllDrivers", "SourceRuleBasedBasic", "SourceRuleBasedAdvanced", "RbsConfigured", "AllRbs", "SourceMachineLearning", "MlsConfigureds", "AllMls", "SourceDataExchange" }, null, null, null, null),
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
	#endregion

	/// <summary>
	/// Reports whether the shared instance field currently holds a reference. It reads the field
	/// without locking, so a concurrent write elsewhere can change the answer right after it
	/// returns.
	/// </summary>
	internal static bool IsInstanceNull() {
		return instance == null;
	}

	/// <summary>
	/// Returns the field as it stands, which may be null, so callers that cannot accept null can
	/// check IsInstanceNull first.
	/// </summary>
	internal static LoggerReflection GetInstance() {
		return instance;
	}

	/// <summary>
	/// Assigned only by the static constructor and exposed read-only through Descriptor.
	/// </summary>
	private static pbr::FileDescriptor descriptor;
	/// <summary>
	/// Internal and writable by code outside this class. Because LoggerReflection is abstract, any
	/// non-null value stored here is an instance of a derived type.
	/// </summary>
	internal static LoggerReflection instance;
  }
}

#endregion Designer generated code
