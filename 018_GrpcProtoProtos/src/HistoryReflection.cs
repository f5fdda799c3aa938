#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/history.proto</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class HistoryReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/history.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached descriptor and does no work of its own. The first access to any static
      // member of HistoryReflection runs the static constructor first, so a successful read never
      // sees null. If that constructor threw, every read rethrows a TypeInitializationException
      // instead of returning a value.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor, which the CLR runs at most once and under its
    /// type-initialization lock. Concurrent first reads of Descriptor therefore all observe the
    /// same fully built instance. No other code here assigns it, so it behaves as effectively
    /// immutable after initialization.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The work runs in a static constructor so the descriptor is created lazily, on first use of
    /// the class, and exactly once. Failure here is sticky: a malformed byte string or an
    /// unresolved dependency leaves the type unusable for the rest of the process rather than
    /// retrying.
    /// </summary>
    static HistoryReflection() {
      // The literal is split into fixed-width chunks only for source layout; string.Concat must
      // rejoin them before decoding, because Convert.FromBase64String validates and decodes the
      // whole string at once and throws FormatException on bad padding or characters. The
      // resulting bytes are a serialized FileDescriptorProto. They must stay byte-for-byte in step
      // with the type table passed below, since FromGeneratedCode checks the two against each
      // other.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvaGlzdG9yeS5wcm90bxIHaGlzdG9yeRofZ29vZ2xlL3Byb3Rv",
            "YnVmL3RpbWVzdGFtcC5wcm90byKuAQoeSW5pdGlhbGl6ZUdldFRhZ0hpc3Rv",
            "cnlSZXF1ZXN0Eg8KB3RhZ05hbWUYASABKAkSKQoFc3RhcnQYAiABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wEicKA2VuZBgDIAEoCzIaLmdvb2ds",
            "ZS5wcm90b2J1Zi5UaW1lc3RhbXASEAoIaW50ZXJ2YWwYBCABKAMSFQoNYnVj",
            "a2V0c051bWJlchgFIAEoASIaChhSZWFkR2V0VGFnSGlzdG9yeVJlcXVlc3Qi",
            "HgocRmluYWxpemVHZXRUYWdIaXN0b3J5UmVxdWVzdCKwAQofSW5pdGlhbGl6",
            "ZUdldFRhZ3NIaXN0b3J5UmVxdWVzdBIQCgh0YWdzTmFtZRgBIAMoCRIpCgVz",
            "dGFydBgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASJwoDZW5k",
            "GAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIQCghpbnRlcnZh",
            "bBgEIAEoAxIVCg1idWNrZXRzTnVtYmVyGAUgASgBIhsKGVJlYWRHZXRUYWdz",
            "SGlzdG9yeVJlcXVlc3QiHwodRmluYWxpemVHZXRUYWdzSGlzdG9yeVJlcXVl",
            "c3QihQEKF0xvYWRIaXN0b3J5VG9UYWdSZXF1ZXN0EhEKCXN0YXJ0RGF0ZRgB",
            "IAEoCRIRCglkYXlzQ291bnQYAiABKAUSFQoNc291cmNlVGFnTmFtZRgDIAEo",
            "CRIVCg10YXJnZXRUYWdOYW1lGAQgASgJEhYKDm51bWJlck9mVmFsdWVzGAUg",
            "ASgDIi4KG0dldEZpcnN0SGlzdG9yaWNEYXRlUmVxdWVzdBIPCgd0YWdOYW1l",
            "GAEgASgJIkoKDUNyZWF0ZVJlcXVlc3QSEwoLaGlzdG9yeU5hbWUYASABKAkS",
            "FgoOY29ubmVjdGlvbkl0ZW0YAiABKAkSDAoEdGFncxgDIAMoCSIkCg1EZWxl",
            "dGVSZXF1ZXN0EhMKC2hpc3RvcnlOYW1lGAEgASgJIjoKEUFwcGVuZFRhZ3NS",
            "ZXF1ZXN0EhMKC2hpc3RvcnlOYW1lGAEgASgJEhAKCHRhZ05hbWVzGAIgAygJ",
            "IjoKEVJlbW92ZVRhZ3NSZXF1ZXN0EhMKC2hpc3RvcnlOYW1lGAEgASgJEhAK",
            "CHRhZ05hbWVzGAIgAygJIlkKGVVwZGF0ZVRhZ3NEZWFkYmFuZFJlcXVlc3QS",
            "EwoLaGlzdG9yeU5hbWUYASABKAkSJwoEdGFncxgCIAMoCzIZLmhpc3Rvcnku",
            "VGFnRGVhZGJhbmRQcm90byJUChFDaGFuZ2VUeXBlUmVxdWVzdBITCgtoaXN0",
            "b3J5TmFtZRgBIAEoCRISCgppc1Byb3BlcnR5GAIgASgIEhYKDmNvbm5lY3Rp",
            "b25JdGVtGAMgASgJIooBChVDaGFuZ2VTZXR0aW5nc1JlcXVlc3QSEwoLaGlz",
            "dG9yeU5hbWUYASABKAkSEwoLbmV2ZXJEZWxldGUYAiABKAgSEgoKZGF5c1Rv",
            "S2VlcBgDIAEoBRIaChJpc1RpbWVzdGFtcEVuYWJsZWQYBCABKAUSFwoPdGlt",
            "ZXN0YW1wRm9ybWF0GAUgASgFImUKFkNoYW5nZVRhYmxlVHlwZVJlcXVlc3QS",
            "DwoHZG9jTmFtZRgBIAEoCRIRCgl0YWJsZVR5cGUYAiABKAUSEQoJdGFibGVO",
            "YW1lGAMgASgJEhQKDHN0b3JlUXVhbGl0eRgEIAEoCCJGChJBZGRTYXZlTW9k",
            "ZVJlcXVlc3QSEwoLaGlzdG9yeU5hbWUYASABKAkSDAoEdHlwZRgCIAEoBRIN",
            "CgVwYXJhbRgDIAEoCSI6ChVSZW1vdmVTYXZlTW9kZVJlcXVlc3QSEwoLaGlz",
            "dG9yeU5hbWUYASABKAkSDAoEdHlwZRgCIAEoBSIwChlHZXRIaXN0b3J5VGFn",
            "c0xpc3RSZXF1ZXN0EhMKC2hpc3RvcnlOYW1lGAEgASgJIi4KF0dldEhpc3Rv",
            "cnlIZWFkZXJSZXF1ZXN0EhMKC2hpc3RvcnlOYW1lGAEgASgJIjYKHEluaXRp",
            "YWxpemVHZXRUYWdIaXN0b3J5UmVwbHkSFgoOaGFzSW5pdGlhbGl6ZWQYASAB",
            "KAgiKwoWUmVhZEdldFRhZ0hpc3RvcnlSZXBseRIRCglmaWxlQnl0ZXMYASAB",
            "KAwiHAoaRmluYWxpemVHZXRUYWdIaXN0b3J5UmVwbHkiNwodSW5pdGlhbGl6",
            "ZUdldFRhZ3NIaXN0b3J5UmVwbHkSFgoOaGFzSW5pdGlhbGl6ZWQYASABKAgi",
            "LAoXUmVhZEdldFRhZ3NIaXN0b3J5UmVwbHkSEQoJZmlsZUJ5dGVzGAEgASgM",
            "Ih0KG0ZpbmFsaXplR2V0VGFnc0hpc3RvcnlSZXBseSIXChVMb2FkSGlzdG9y",
            "eVRvVGFnUmVwbHkiSgoZR2V0Rmlyc3RIaXN0b3JpY0RhdGVSZXBseRItCglm",
            "aXJzdERhdGUYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wIiEK",
            "C0NyZWF0ZVJlcGx5EhIKCmhhc0NyZWF0ZWQYASABKAgiIQoLRGVsZXRlUmVw",
            "bHkSEgoKaGFzRGVsZXRlZBgBIAEoCCImCg9BcHBlbmRUYWdzUmVwbHkSEwoL",
            "aGFzQXBwZW5kZWQYASABKAgiJQoPUmVtb3ZlVGFnc1JlcGx5EhIKCmhhc1Jl",
            "bW92ZWQYASABKAgiLQoXVXBkYXRlVGFnc0RlYWRiYW5kUmVwbHkSEgoKaGFz",
            "VXBkYXRlZBgBIAEoCCIlCg9DaGFuZ2VUeXBlUmVwbHkSEgoKaGFzQ2hhbmdl",
            "ZBgBIAEoCCIpChNDaGFuZ2VTZXR0aW5nc1JlcGx5EhIKCmhhc0NoYW5nZWQY",
            "ASABKAgiKgoUQ2hhbmdlVGFibGVUeXBlUmVwbHkSEgoKaGFzQ2hhbmdlZBgB",
            "IAEoCCIkChBBZGRTYXZlTW9kZVJlcGx5EhAKCGhhc0FkZGVkGAEgASgIIikK",
            "E1JlbW92ZVNhdmVNb2RlUmVwbHkSEgoKaGFzUmVtb3ZlZBgBIAEoCCIuChdH",
            "ZXRIaXN0b3J5VGFnc0xpc3RSZXBseRITCgt0YWdzSGlzdG9yeRgBIAMoCSIv",
            "ChVHZXRIaXN0b3J5SGVhZGVyUmVwbHkSFgoOaGVhZGVyc0hpc3RvcnkYASAD",
            "KAkiNQoQVGFnRGVhZGJhbmRQcm90bxIPCgd0YWdOYW1lGAEgASgJEhAKCGRl",
            "YWRiYW5kGAIgASgBMqANCgdIaXN0b3J5EmkKF0luaXRpYWxpemVHZXRUYWdI",
            "aXN0b3J5EicuaGlzdG9yeS5Jbml0aWFsaXplR2V0VGFnSGlzdG9yeVJlcXVl",
            "c3QaJS5oaXN0b3J5LkluaXRpYWxpemVHZXRUYWdIaXN0b3J5UmVwbHkSVwoR",
            "UmVhZEdldFRhZ0hpc3RvcnkSIS5oaXN0b3J5LlJlYWRHZXRUYWdIaXN0b3J5",
            "UmVxdWVzdBofLmhpc3RvcnkuUmVhZEdldFRhZ0hpc3RvcnlSZXBseRJjChVG",
            "aW5hbGl6ZUdldFRhZ0hpc3RvcnkSJS5oaXN0b3J5LkZpbmFsaXplR2V0VGFn",
            "SGlzdG9yeVJlcXVlc3QaIy5oaXN0b3J5LkZpbmFsaXplR2V0VGFnSGlzdG9y",
            "eVJlcGx5EmwKGEluaXRpYWxpemVHZXRUYWdzSGlzdG9yeRIoLmhpc3Rvcnku",
            "SW5pdGlhbGl6ZUdldFRhZ3NIaXN0b3J5UmVxdWVzdBomLmhpc3RvcnkuSW5p",
            "dGlhbGl6ZUdldFRhZ3NIaXN0b3J5UmVwbHkSWgoSUmVhZEdldFRhZ3NIaXN0",
            "b3J5EiIuaGlzdG9yeS5SZWFkR2V0VGFnc0hpc3RvcnlSZXF1ZXN0GiAuaGlz",
            "dG9yeS5SZWFkR2V0VGFnc0hpc3RvcnlSZXBseRJmChZGaW5hbGl6ZUdldFRh",
            "Z3NIaXN0b3J5EiYuaGlzdG9yeS5GaW5hbGl6ZUdldFRhZ3NIaXN0b3J5UmVx",
            "dWVzdBokLmhpc3RvcnkuRmluYWxpemVHZXRUYWdzSGlzdG9yeVJlcGx5ElQK",
            "EExvYWRIaXN0b3J5VG9UYWcSIC5oaXN0b3J5LkxvYWRIaXN0b3J5VG9UYWdS",
            "ZXF1ZXN0Gh4uaGlzdG9yeS5Mb2FkSGlzdG9yeVRvVGFnUmVwbHkSYAoUR2V0",
            "Rmlyc3RIaXN0b3JpY0RhdGUSJC5oaXN0b3J5LkdldEZpcnN0SGlzdG9yaWNE",
            "YXRlUmVxdWVzdBoiLmhpc3RvcnkuR2V0Rmlyc3RIaXN0b3JpY0RhdGVSZXBs",
            "eRI2CgZDcmVhdGUSFi5oaXN0b3J5LkNyZWF0ZVJlcXVlc3QaFC5oaXN0b3J5",
            "LkNyZWF0ZVJlcGx5EjYKBkRlbGV0ZRIWLmhpc3RvcnkuRGVsZXRlUmVxdWVz",
            "dBoULmhpc3RvcnkuRGVsZXRlUmVwbHkSQgoKQXBwZW5kVGFncxIaLmhpc3Rv",
            "cnkuQXBwZW5kVGFnc1JlcXVlc3QaGC5oaXN0b3J5LkFwcGVuZFRhZ3NSZXBs",
            "eRJCCgpSZW1vdmVUYWdzEhouaGlzdG9yeS5SZW1vdmVUYWdzUmVxdWVzdBoY",
            "Lmhpc3RvcnkuUmVtb3ZlVGFnc1JlcGx5EloKElVwZGF0ZVRhZ3NEZWFkYmFu",
            "ZBIiLmhpc3RvcnkuVXBkYXRlVGFnc0RlYWRiYW5kUmVxdWVzdBogLmhpc3Rv",
            "cnkuVXBkYXRlVGFnc0RlYWRiYW5kUmVwbHkSQgoKQ2hhbmdlVHlwZRIaLmhp",
            "c3RvcnkuQ2hhbmdlVHlwZVJlcXVlc3QaGC5oaXN0b3J5LkNoYW5nZVR5cGVS",
            "ZXBseRJOCg5DaGFuZ2VTZXR0aW5ncxIeLmhpc3RvcnkuQ2hhbmdlU2V0dGlu",
            "Z3NSZXF1ZXN0GhwuaGlzdG9yeS5DaGFuZ2VTZXR0aW5nc1JlcGx5ElEKD0No",
            "YW5nZVRhYmxlVHlwZRIfLmhpc3RvcnkuQ2hhbmdlVGFibGVUeXBlUmVxdWVz",
            "dBodLmhpc3RvcnkuQ2hhbmdlVGFibGVUeXBlUmVwbHkSRQoLQWRkU2F2ZU1v",
            "ZGUSGy5oaXN0b3J5LkFkZFNhdmVNb2RlUmVxdWVzdBoZLmhpc3RvcnkuQWRk",
            "U2F2ZU1vZGVSZXBseRJOCg5SZW1vdmVTYXZlTW9kZRIeLmhpc3RvcnkuUmVt",
            "b3ZlU2F2ZU1vZGVSZXF1ZXN0GhwuaGlzdG9yeS5SZW1vdmVTYXZlTW9kZVJl",
            "cGx5EloKEkdldEhpc3RvcnlUYWdzTGlzdBIiLmhpc3RvcnkuR2V0SGlzdG9y",
            "eVRhZ3NMaXN0UmVxdWVzdBogLmhpc3RvcnkuR2V0SGlzdG9yeVRhZ3NMaXN0",
            "UmVwbHkSVAoQR2V0SGlzdG9yeUhlYWRlchIgLmhpc3RvcnkuR2V0SGlzdG9y",
            "eUhlYWRlclJlcXVlc3QaHi5oaXN0b3J5LkdldEhpc3RvcnlIZWFkZXJSZXBs",
            "eUITqgIQR3JwY1Byb3RvLlByb3Rvc2IGcHJvdG8z"));
      // FromGeneratedCode parses the bytes, resolves imports against the dependency array, and
      // pairs descriptor messages with the GeneratedClrTypeInfo entries strictly by position. The
      // dependency array must contain TimestampReflection.Descriptor, or any Timestamp reference
      // inside the bytes fails to resolve. The outer GeneratedClrTypeInfo passes null for
      // file-level enums and extensions, so the file declares neither. In each inner entry the
      // name array maps property names to fields in declaration order. For example, the first
      // entry binds InitializeGetTagHistoryRequest's first field to TagName, its second to Start
      // and its fifth to BucketsNumber. A null name array, as for ReadGetTagHistoryRequest, marks
      // a message with no fields. The trailing nulls mean no oneofs, nested enums, extensions or
      // nested types. Reordering, adding or dropping an entry without matching descriptor bytes
      // misbinds types or fails initialization.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetTagHistoryRequest), global::GrpcProto.Protos.InitializeGetTagHistoryRequest.Parser, new[]{ "TagName", "Start", "End", "Interval", "BucketsNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetTagHistoryRequest), global::GrpcProto.Protos.ReadGetTagHistoryRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetTagHistoryRequest), global::GrpcProto.Protos.FinalizeGetTagHistoryRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetTagsHistoryRequest), global::GrpcProto.Protos.InitializeGetTagsHistoryRequest.Parser, new[]{ "TagsName", "Start", "End", "Interval", "BucketsNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetTagsHistoryRequest), global::GrpcProto.Protos.ReadGetTagsHistoryRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest), global::GrpcProto.Protos.FinalizeGetTagsHistoryRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadHistoryToTagRequest), global::GrpcProto.Protos.LoadHistoryToTagRequest.Parser, new[]{ "StartDate", "DaysCount", "SourceTagName", "TargetTagName", "NumberOfValues" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetFirstHistoricDateRequest), global::GrpcProto.Protos.GetFirstHistoricDateRequest.Parser, new[]{ "TagName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateRequest), global::GrpcProto.Protos.CreateRequest.Parser, new[]{ "HistoryName", "ConnectionItem", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteRequest), global::GrpcProto.Protos.DeleteRequest.Parser, new[]{ "HistoryName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsRequest), global::GrpcProto.Protos.AppendTagsRequest.Parser, new[]{ "HistoryName", "TagNames" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsRequest), global::GrpcProto.Protos.RemoveTagsRequest.Parser, new[]{ "HistoryName", "TagNames" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateTagsDeadbandRequest), global::GrpcProto.Protos.UpdateTagsDeadbandRequest.Parser, new[]{ "HistoryName", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeTypeRequest), global::GrpcProto.Protos.ChangeTypeRequest.Parser, new[]{ "HistoryName", "IsProperty", "ConnectionItem" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeSettingsRequest), global::GrpcProto.Protos.ChangeSettingsRequest.Parser, new[]{ "HistoryName", "NeverDelete", "DaysToKeep", "IsTimestampEnabled", "TimestampFormat" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeTableTypeRequest), global::GrpcProto.Protos.ChangeTableTypeRequest.Parser, new[]{ "DocName", "TableType", "TableName", "StoreQuality" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AddSaveModeRequest), global::GrpcProto.Protos.AddSaveModeRequest.Parser, new[]{ "HistoryName", "Type", "Param" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveSaveModeRequest), global::GrpcProto.Protos.RemoveSaveModeRequest.Parser, new[]{ "HistoryName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetHistoryTagsListRequest), global::GrpcProto.Protos.GetHistoryTagsListRequest.Parser, new[]{ "HistoryName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetHistoryHeaderRequest), global::GrpcProto.Protos.GetHistoryHeaderRequest.Parser, new[]{ "HistoryName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetTagHistoryReply), global::GrpcProto.Protos.InitializeGetTagHistoryReply.Parser, new[]{ "HasInitialized" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetTagHistoryReply), global::GrpcProto.Protos.ReadGetTagHistoryReply.Parser, new[]{ "FileBytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetTagHistoryReply), global::GrpcProto.Protos.FinalizeGetTagHistoryReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetTagsHistoryReply), global::GrpcProto.Protos.InitializeGetTagsHistoryReply.Parser, new[]{ "HasInitialized" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetTagsHistoryReply), global::GrpcProto.Protos.ReadGetTagsHistoryReply.Parser, new[]{ "FileBytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetTagsHistoryReply), global::GrpcProto.Protos.FinalizeGetTagsHistoryReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadHistoryToTagReply), global::GrpcProto.Protos.LoadHistoryToTagReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetFirstHistoricDateReply), global::GrpcProto.Protos.GetFirstHistoricDateReply.Parser, new[]{ "FirstDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateReply), global::GrpcProto.Protos.CreateReply.Parser, new[]{ "HasCreated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteReply), global::GrpcProto.Protos.DeleteReply.Parser, new[]{ "HasDeleted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsReply), global::GrpcProto.Protos.AppendTagsReply.Parser, new[]{ "HasAppended" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsReply), global::GrpcProto.Protos.RemoveTagsReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateTagsDeadbandReply), global::GrpcProto.Protos.UpdateTagsDeadbandReply.Parser, new[]{ "HasUpdated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeTypeReply), global::GrpcProto.Protos.ChangeTypeReply.Parser, new[]{ "HasChanged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeSettingsReply), global::GrpcProto.Protos.ChangeSettingsReply.Parser, new[]{ "HasChanged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeTableTypeReply), global::GrpcProto.Protos.ChangeTableTypeReply.Parser, new[]{ "HasChanged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AddSaveModeReply), global::GrpcProto.Protos.AddSaveModeReply.Parser, new[]{ "HasAdded" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveSaveModeReply), global::GrpcProto.Protos.RemoveSaveModeReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetHistoryTagsListReply), global::GrpcProto.Protos.GetHistoryTagsListReply.Parser, new[]{ "TagsHistory" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetHistoryHeaderReply), global::GrpcProto.Protos.GetHistoryHeaderReply.Parser, new[]{ "HeadersHistory" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagDeadbandProto), global::GrpcProto.Protos.TagDeadbandProto.Parser, new[]{ "TagName", "Deadband" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
