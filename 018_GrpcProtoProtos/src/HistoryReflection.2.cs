#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/history.proto</summary>
  public static class HistoryReflection {

    #region Descriptor
    /// <summary>
    /// Entry point for reflection-based code such as JSON formatting, type registries or the
    /// message classes' own descriptor lookups. The getter does no work itself; touching the class
    /// makes the runtime run the static constructor exactly once, and other threads that reach the
    /// class meanwhile wait for it to complete. If construction throws, the type stays unusable and
    /// every later access raises TypeInitializationException rather than retrying.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor below and never reassigned, so after type
    /// initialization it holds the one FileDescriptor instance shared by all callers. It cannot be
    /// seen as null from outside, because Descriptor is the only reader and access waits for
    /// initialization.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Order matters here: the dependency descriptor is read before FromGeneratedCode runs, which
    /// in turn runs TimestampReflection's own static initialization, so the import is fully built
    /// before this schema links against it. The file-level GeneratedClrTypeInfo gets null for both
    /// top-level enums and extensions, which means no enum CLR types or extensions are registered
    /// at file scope.
    /// </summary>
    static HistoryReflection() {
      descriptor = pbr::FileDescriptor.FromGeneratedCode(global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvaGlzdG9yeS5wcm90bxIHaGlzdG9yeRofZ29vZ2xlL3Byb3Rv",
            "YnVmL3RpbWVzdGFtcC5wcm90byKXAQoeSW5pdGlhbGl6ZUdldFRhZ0hpc3Rv",
            "cnlSZXF1ZXN0Eg8KB3RhZ05hbWUYASABKAkSKQoFc3RhcnQYAiABKAsyGi5n",
            "b29nbGUucHJvdG9idWYuVGltZXN0YW1wEicKA2VuZBgDIAEoCzIaLmdvb2ds",
            "ZS5wcm90b2J1Zi5UaW1lc3RhbXASEAoIaW50ZXJ2YWwYBCABKAMiGgoYUmVh",
            "ZEdldFRhZ0hpc3RvcnlSZXF1ZXN0Ih4KHEZpbmFsaXplR2V0VGFnSGlzdG9y",
            "eVJlcXVlc3QimQEKH0luaXRpYWxpemVHZXRUYWdzSGlzdG9yeVJlcXVlc3QS",
            "EAoIdGFnc05hbWUYASADKAkSKQoFc3RhcnQYAiABKAsyGi5nb29nbGUucHJv",
            "dG9idWYuVGltZXN0YW1wEicKA2VuZBgDIAEoCzIaLmdvb2dsZS5wcm90b2J1",
            "Zi5UaW1lc3RhbXASEAoIaW50ZXJ2YWwYBCABKAMiGwoZUmVhZEdldFRhZ3NI",
            "aXN0b3J5UmVxdWVzdCIfCh1GaW5hbGl6ZUdldFRhZ3NIaXN0b3J5UmVxdWVz",
            "dCKFAQoXTG9hZEhpc3RvcnlUb1RhZ1JlcXVlc3QSEQoJc3RhcnREYXRlGAEg",
            "ASgJEhEKCWRheXNDb3VudBgCIAEoBRIVCg1zb3VyY2VUYWdOYW1lGAMgASgJ",
            "EhUKDXRhcmdldFRhZ05hbWUYBCABKAkSFgoObnVtYmVyT2ZWYWx1ZXMYBSAB",
            "KAMiLgobR2V0Rmlyc3RIaXN0b3JpY0RhdGVSZXF1ZXN0Eg8KB3RhZ05hbWUY",
            "ASABKAkiSgoNQ3JlYXRlUmVxdWVzdBITCgtoaXN0b3J5TmFtZRgBIAEoCRIW",
            "Cg5jb25uZWN0aW9uSXRlbRgCIAEoCRIMCgR0YWdzGAMgAygJIiQKDURlbGV0",
            "ZVJlcXVlc3QSEwoLaGlzdG9yeU5hbWUYASABKAkiOgoRQXBwZW5kVGFnc1Jl",
            "cXVlc3QSEwoLaGlzdG9yeU5hbWUYASABKAkSEAoIdGFnTmFtZXMYAiADKAki",
            "OgoRUmVtb3ZlVGFnc1JlcXVlc3QSEwoLaGlzdG9yeU5hbWUYASABKAkSEAoI",
            "dGFnTmFtZXMYAiADKAkiWQoZVXBkYXRlVGFnc0RlYWRiYW5kUmVxdWVzdBIT",
            "CgtoaXN0b3J5TmFtZRgBIAEoCRInCgR0YWdzGAIgAygLMhkuaGlzdG9yeS5U",
            "YWdEZWFkYmFuZFByb3RvIlQKEUNoYW5nZVR5cGVSZXF1ZXN0EhMKC2hpc3Rv",
            "cnlOYW1lGAEgASgJEhIKCmlzUHJvcGVydHkYAiABKAgSFgoOY29ubmVjdGlv",
            "bkl0ZW0YAyABKAkiVQoVQ2hhbmdlU2V0dGluZ3NSZXF1ZXN0EhMKC2hpc3Rv",
            "cnlOYW1lGAEgASgJEhMKC25ldmVyRGVsZXRlGAIgASgIEhIKCmRheXNUb0tl",
            "ZXAYAyABKAUiZQoWQ2hhbmdlVGFibGVUeXBlUmVxdWVzdBIPCgdkb2NOYW1l",
            "GAEgASgJEhEKCXRhYmxlVHlwZRgCIAEoBRIRCgl0YWJsZU5hbWUYAyABKAkS",
            "FAoMc3RvcmVRdWFsaXR5GAQgASgIIkYKEkFkZFNhdmVNb2RlUmVxdWVzdBIT",
            "CgtoaXN0b3J5TmFtZRgBIAEoCRIMCgR0eXBlGAIgASgFEg0KBXBhcmFtGAMg",
            "ASgJIjoKFVJlbW92ZVNhdmVNb2RlUmVxdWVzdBITCgtoaXN0b3J5TmFtZRgB",
            "IAEoCRIMCgR0eXBlGAIgASgFIjAKGUdldEhpc3RvcnlUYWdzTGlzdFJlcXVl",
            "c3QSEwoLaGlzdG9yeU5hbWUYASABKAkiLgoXR2V0SGlzdG9yeUhlYWRlclJl",
            "cXVlc3QSEwoLaGlzdG9yeU5hbWUYASABKAkiNgocSW5pdGlhbGl6ZUdldFRh",
            "Z0hpc3RvcnlSZXBseRIWCg5oYXNJbml0aWFsaXplZBgBIAEoCCIrChZSZWFk",
            "R2V0VGFnSGlzdG9yeVJlcGx5EhEKCWZpbGVCeXRlcxgBIAEoDCIcChpGaW5h",
            "bGl6ZUdldFRhZ0hpc3RvcnlSZXBseSI3Ch1Jbml0aWFsaXplR2V0VGFnc0hp",
            "c3RvcnlSZXBseRIWCg5oYXNJbml0aWFsaXplZBgBIAEoCCIsChdSZWFkR2V0",
            "VGFnc0hpc3RvcnlSZXBseRIRCglmaWxlQnl0ZXMYASABKAwiHQobRmluYWxp",
            "emVHZXRUYWdzSGlzdG9yeVJlcGx5IhcKFUxvYWRIaXN0b3J5VG9UYWdSZXBs",
            "eSJKChlHZXRGaXJzdEhpc3RvcmljRGF0ZVJlcGx5Ei0KCWZpcnN0RGF0ZRgB",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAiIQoLQ3JlYXRlUmVw",
            "bHkSEgoKaGFzQ3JlYXRlZBgBIAEoCCIhCgtEZWxldGVSZXBseRISCgpoYXNE",
            "ZWxldGVkGAEgASgIIiYKD0FwcGVuZFRhZ3NSZXBseRITCgtoYXNBcHBlbmRl",
            "ZBgBIAEoCCIlCg9SZW1vdmVUYWdzUmVwbHkSEgoKaGFzUmVtb3ZlZBgBIAEo",
            "CCItChdVcGRhdGVUYWdzRGVhZGJhbmRSZXBseRISCgpoYXNVcGRhdGVkGAEg",
            "ASgIIiUKD0NoYW5nZVR5cGVSZXBseRISCgpoYXNDaGFuZ2VkGAEgASgIIikK",
            "E0NoYW5nZVNldHRpbmdzUmVwbHkSEgoKaGFzQ2hhbmdlZBgBIAEoCCIqChRD",
            "aGFuZ2VUYWJsZVR5cGVSZXBseRISCgpoYXNDaGFuZ2VkGAEgASgIIiQKEEFk",
            "ZFNhdmVNb2RlUmVwbHkSEAoIaGFzQWRkZWQYASABKAgiKQoTUmVtb3ZlU2F2",
            "ZU1vZGVSZXBseRISCgpoYXNSZW1vdmVkGAEgASgIIi4KF0dldEhpc3RvcnlU",
            "YWdzTGlzdFJlcGx5EhMKC3RhZ3NIaXN0b3J5GAEgAygJIi8KFUdldEhpc3Rv",
            "cnlIZWFkZXJSZXBseRIWCg5oZWFkZXJzSGlzdG9yeRgBIAMoCSI1ChBUYWdE",
            "ZWFkYmFuZFByb3RvEg8KB3RhZ05hbWUYASABKAkSEAoIZGVhZGJhbmQYAiAB",
            "KAEyoA0KB0hpc3RvcnkSaQoXSW5pdGlhbGl6ZUdldFRhZ0hpc3RvcnkSJy5o",
            "aXN0b3J5LkluaXRpYWxpemVHZXRUYWdIaXN0b3J5UmVxdWVzdBolLmhpc3Rv",
            "cnkuSW5pdGlhbGl6ZUdldFRhZ0hpc3RvcnlSZXBseRJXChFSZWFkR2V0VGFn",
            "SGlzdG9yeRIhLmhpc3RvcnkuUmVhZEdldFRhZ0hpc3RvcnlSZXF1ZXN0Gh8u",
            "aGlzdG9yeS5SZWFkR2V0VGFnSGlzdG9yeVJlcGx5EmMKFUZpbmFsaXplR2V0",
            "VGFnSGlzdG9yeRIlLmhpc3RvcnkuRmluYWxpemVHZXRUYWdIaXN0b3J5UmVx",
            "dWVzdBojLmhpc3RvcnkuRmluYWxpemVHZXRUYWdIaXN0b3J5UmVwbHkSbAoY",
            "SW5pdGlhbGl6ZUdldFRhZ3NIaXN0b3J5EiguaGlzdG9yeS5Jbml0aWFsaXpl",
            "R2V0VGFnc0hpc3RvcnlSZXF1ZXN0GiYuaGlzdG9yeS5Jbml0aWFsaXplR2V0",
            "VGFnc0hpc3RvcnlSZXBseRJaChJSZWFkR2V0VGFnc0hpc3RvcnkSIi5oaXN0",
            "b3J5LlJlYWRHZXRUYWdzSGlzdG9yeVJlcXVlc3QaIC5oaXN0b3J5LlJlYWRH",
            "ZXRUYWdzSGlzdG9yeVJlcGx5EmYKFkZpbmFsaXplR2V0VGFnc0hpc3RvcnkS",
            "Ji5oaXN0b3J5LkZpbmFsaXplR2V0VGFnc0hpc3RvcnlSZXF1ZXN0GiQuaGlz",
            "dG9yeS5GaW5hbGl6ZUdldFRhZ3NIaXN0b3J5UmVwbHkSVAoQTG9hZEhpc3Rv",
            "cnlUb1RhZxIgLmhpc3RvcnkuTG9hZEhpc3RvcnlUb1RhZ1JlcXVlc3QaHi5o",
            "aXN0b3J5LkxvYWRIaXN0b3J5VG9UYWdSZXBseRJgChRHZXRGaXJzdEhpc3Rv",
            "cmljRGF0ZRIkLmhpc3RvcnkuR2V0Rmlyc3RIaXN0b3JpY0RhdGVSZXF1ZXN0",
            "GiIuaGlzdG9yeS5HZXRGaXJzdEhpc3RvcmljRGF0ZVJlcGx5EjYKBkNyZWF0",
            "ZRIWLmhpc3RvcnkuQ3JlYXRlUmVxdWVzdBoULmhpc3RvcnkuQ3JlYXRlUmVw",
            "bHkSNgoGRGVsZXRlEhYuaGlzdG9yeS5EZWxldGVSZXF1ZXN0GhQuaGlzdG9y",
            "eS5EZWxldGVSZXBseRJCCgpBcHBlbmRUYWdzEhouaGlzdG9yeS5BcHBlbmRU",
            "YWdzUmVxdWVzdBoYLmhpc3RvcnkuQXBwZW5kVGFnc1JlcGx5EkIKClJlbW92",
            "ZVRhZ3MSGi5oaXN0b3J5LlJlbW92ZVRhZ3NSZXF1ZXN0GhguaGlzdG9yeS5S",
            "ZW1vdmVUYWdzUmVwbHkSWgoSVXBkYXRlVGFnc0RlYWRiYW5kEiIuaGlzdG9y",
            "eS5VcGRhdGVUYWdzRGVhZGJhbmRSZXF1ZXN0GiAuaGlzdG9yeS5VcGRhdGVU",
            "YWdzRGVhZGJhbmRSZXBseRJCCgpDaGFuZ2VUeXBlEhouaGlzdG9yeS5DaGFu",
            "Z2VUeXBlUmVxdWVzdBoYLmhpc3RvcnkuQ2hhbmdlVHlwZVJlcGx5Ek4KDkNo",
            "YW5nZVNldHRpbmdzEh4uaGlzdG9yeS5DaGFuZ2VTZXR0aW5nc1JlcXVlc3Qa",
            "HC5oaXN0b3J5LkNoYW5nZVNldHRpbmdzUmVwbHkSUQoPQ2hhbmdlVGFibGVU",
            "eXBlEh8uaGlzdG9yeS5DaGFuZ2VUYWJsZVR5cGVSZXF1ZXN0Gh0uaGlzdG9y",
            "eS5DaGFuZ2VUYWJsZVR5cGVSZXBseRJFCgtBZGRTYXZlTW9kZRIbLmhpc3Rv",
            "cnkuQWRkU2F2ZU1vZGVSZXF1ZXN0GhkuaGlzdG9yeS5BZGRTYXZlTW9kZVJl",
            "cGx5Ek4KDlJlbW92ZVNhdmVNb2RlEh4uaGlzdG9yeS5SZW1vdmVTYXZlTW9k",
            "ZVJlcXVlc3QaHC5oaXN0b3J5LlJlbW92ZVNhdmVNb2RlUmVwbHkSWgoSR2V0",
            "SGlzdG9yeVRhZ3NMaXN0EiIuaGlzdG9yeS5HZXRIaXN0b3J5VGFnc0xpc3RS",
            "ZXF1ZXN0GiAuaGlzdG9yeS5HZXRIaXN0b3J5VGFnc0xpc3RSZXBseRJUChBH",
            "ZXRIaXN0b3J5SGVhZGVyEiAuaGlzdG9yeS5HZXRIaXN0b3J5SGVhZGVyUmVx",
            "dWVzdBoeLmhpc3RvcnkuR2V0SGlzdG9yeUhlYWRlclJlcGx5QhOqAhBHcnBj",
            "UHJvdG8uUHJvdG9zYgZwcm90bzM=")), new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, }, new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetTagHistoryRequest), global::GrpcProto.Protos.InitializeGetTagHistoryRequest.Parser, new[]{ "TagName", "Start", "End", "Interval" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetTagHistoryRequest), global::GrpcProto.Protos.ReadGetTagHistoryRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetTagHistoryRequest), global::GrpcProto.Protos.FinalizeGetTagHistoryRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetTagsHistoryRequest), global::GrpcProto.Protos.InitializeGetTagsHistoryRequest.Parser, new[]{ "TagsName", "Start", "End", "Interval" }, null, null, null, null),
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
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeSettingsRequest), global::GrpcProto.Protos.ChangeSettingsRequest.Parser, new[]{ "HistoryName", "NeverDelete", "DaysToKeep" }, null, null, null, null),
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
