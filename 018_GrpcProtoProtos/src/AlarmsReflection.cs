#pragma warning disable 1591, 0612, 3021, 8387, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/alarms.proto</summary>
  public static class AlarmsReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/alarms.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the same descriptor instance on every call. The CLR runs the static constructor to
      // completion before this getter first executes, so callers never see the field before it is
      // assigned, even if several threads read it at once.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor and never changed afterwards. If that constructor
    /// throws, for example on malformed descriptor bytes or on a type list that does not fit the
    /// schema, this class becomes unusable. Every later access to Descriptor then throws
    /// TypeInitializationException instead of returning null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs at most once per application domain, on first access to a static member of this class,
    /// and the CLR serialises concurrent first accesses. All work is eager: the whole schema and
    /// all message bindings are built together, not one message at a time. Decoding must come
    /// before building, because FromGeneratedCode takes the decoded bytes as input.
    /// </summary>
    static AlarmsReflection() {
      // The string chunks are joined by string.Concat and decoded in one call, so the base64
      // padding and alignment only have to hold for the full text, not for each chunk.
      // Convert.FromBase64String throws FormatException if the joined text is not valid base64.
      // The resulting bytes are the serialized file descriptor that FromGeneratedCode parses.
      // Editing a chunk by hand changes the schema the runtime sees, while the C# message classes
      // bound below stay unchanged.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNQcm90b3MvYWxhcm1zLnByb3RvEgZhbGFybXMaH2dvb2dsZS9wcm90b2J1",
            "Zi90aW1lc3RhbXAucHJvdG8izgEKH0luaXRpYWxpemVHZXRBbGFybXNJdGVt",
            "c1JlcXVlc3QSKQoJYWxhcm1JdGVtGAEgAygLMhYuYWxhcm1zLkFsYXJtSXRl",
            "bVByb3RvEikKBXN0YXJ0GAIgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
            "dGFtcBInCgNlbmQYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "EiwKBmZpbHRlchgEIAEoCzIcLmFsYXJtcy5BbGFybUhpc3RGaWx0ZXJQcm90",
            "byInChlSZWFkR2V0QWxhcm1zSXRlbXNSZXF1ZXN0EgoKAmlkGAEgASgDIisK",
            "HUZpbmFsaXplR2V0QWxhcm1zSXRlbXNSZXF1ZXN0EgoKAmlkGAEgASgDIhcK",
            "FWdldE9sZGVzdEV2ZW50UmVxdWVzdCKeAQoaSW5pdGlhbGl6ZUdldEV2ZW50",
            "c1JlcXVlc3QSKQoFc3RhcnQYASABKAsyGi5nb29nbGUucHJvdG9idWYuVGlt",
            "ZXN0YW1wEicKA2VuZBgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3Rh",
            "bXASLAoGZmlsdGVyGAMgASgLMhwuYWxhcm1zLkFsYXJtSGlzdEZpbHRlclBy",
            "b3RvIiIKFFJlYWRHZXRFdmVudHNSZXF1ZXN0EgoKAmlkGAEgASgDIiYKGEZp",
            "bmFsaXplR2V0RXZlbnRzUmVxdWVzdBIKCgJpZBgBIAEoAyI8Cg9zZXRFdmVu",
            "dFJlcXVlc3QSKQoJZXZlbnRJdGVtGAEgASgLMhYuYWxhcm1zLkV2ZW50SXRl",
            "bVByb3RvIj8KEkNyZWF0ZUFsYXJtUmVxdWVzdBIRCglhbGFybU5hbWUYASAB",
            "KAkSFgoOY29ubmVjdGlvbkl0ZW0YAiABKAkiJwoSRGVsZXRlQWxhcm1SZXF1",
            "ZXN0EhEKCWFsYXJtTmFtZRgBIAEoCSJ7ChdVcGRhdGVUYWdzQWxhcm1zUmVx",
            "dWVzdBIRCglhbGFybU5hbWUYASABKAkSJAoEdGFncxgCIAMoCzIWLmFsYXJt",
            "cy5VcGRhdGVUYWdQcm90bxITCgtuZXZlckRlbGV0ZRgDIAEoCBISCgpkYXlz",
            "VG9LZWVwGAQgASgFIj4KF1JlbW92ZVRhZ3NBbGFybXNSZXF1ZXN0EhEKCWFs",
            "YXJtTmFtZRgBIAEoCRIQCgh0YWdOYW1lcxgCIAMoCSI4CiNHZXRBbGFybUhp",
            "c3RvcnlUYWdzTGlzdEFsYXJtUmVxdWVzdBIRCglhbGFybU5hbWUYASABKAki",
            "NgohR2V0QWxhcm1IaXN0b3J5SGVhZGVyQWxhcm1SZXF1ZXN0EhEKCWFsYXJt",
            "TmFtZRgBIAEoCSJJCiNHZXRBbGFybUhpc3RvcnlUYWdQcm9wZXJ0aWVzUmVx",
            "dWVzdBIRCglhbGFybU5hbWUYASABKAkSDwoHdGFnTmFtZRgCIAEoCSJJChxT",
            "ZXRBbGFybUhpc3RvcnlIZWFkZXJSZXF1ZXN0EhEKCWFsYXJtTmFtZRgBIAEo",
            "CRIWCg5jb25uZWN0aW9uSXRlbRgCIAEoCSIvChxHZXRBbGFybUNvbmZpZ3Vy",
            "YXRpb25SZXF1ZXN0Eg8KB3RhZ05hbWUYASABKAkiPworSW5pdGlhbGl6ZUdl",
            "dEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVxdWVzdBIQCgh0YWdzTmFtZRgB",
            "IAMoCSIzCiVSZWFkR2V0QWxhcm1Db25maWd1cmF0aW9uSXRlbXNSZXF1ZXN0",
            "EgoKAmlkGAEgASgDIjcKKUZpbmFsaXplR2V0QWxhcm1Db25maWd1cmF0aW9u",
            "SXRlbXNSZXF1ZXN0EgoKAmlkGAEgASgDIjUKFEdldENvbW1lbnRhcnlSZXF1",
            "ZXN0Eg8KB3RhZ05hbWUYASABKAkSDAoEdHlwZRgCIAEoCSJJChRTZXRDb21t",
            "ZW50YXJ5UmVxdWVzdBIPCgd0YWdOYW1lGAEgASgJEgwKBHR5cGUYAiABKAkS",
            "EgoKY29tbWVudGFyeRgDIAEoCSIbChlHZXRFdmVudFByb3BlcnRpZXNSZXF1",
            "ZXN0Io0BChlTZXRFdmVudFByb3BlcnRpZXNSZXF1ZXN0EhgKEHNhdmVFdmVu",
            "dHNUb0Rpc2sYASABKAgSIAoYbmV2ZXJEZWxldGVFdmVudHNIaXN0b3J5GAIg",
            "ASgIEhgKEGRheXNUb0tlZXBFdmVudHMYAyABKAUSGgoSZGF0YWJhc2VDb25u",
            "ZWN0aW9uGAQgASgJIiwKGENoZWNrRXZlbnRzU3RyZWFtUmVxdWVzdBIQCghj",
            "bGllbnRJZBgBIAEoCSIrCh1Jbml0aWFsaXplR2V0QWxhcm1zSXRlbXNSZXBs",
            "eRIKCgJpZBgBIAEoAyIsChdSZWFkR2V0QWxhcm1zSXRlbXNSZXBseRIRCglm",
            "aWxlQnl0ZXMYASABKAwiHQobRmluYWxpemVHZXRBbGFybXNJdGVtc1JlcGx5",
            "IkoKE2dldE9sZGVzdEV2ZW50UmVwbHkSMwoPb2xkZXN0RXZlbnREYXRlGAEg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcCImChhJbml0aWFsaXpl",
            "R2V0RXZlbnRzUmVwbHkSCgoCaWQYASABKAMiJwoSUmVhZEdldEV2ZW50c1Jl",
            "cGx5EhEKCWZpbGVCeXRlcxgBIAEoDCIYChZGaW5hbGl6ZUdldEV2ZW50c1Jl",
            "cGx5Ig8KDXNldEV2ZW50UmVwbHkiJgoQQ3JlYXRlQWxhcm1SZXBseRISCgpo",
            "YXNDcmVhdGVkGAEgASgIIiYKEERlbGV0ZUFsYXJtUmVwbHkSEgoKaGFzRGVs",
            "ZXRlZBgBIAEoCCIrChVVcGRhdGVUYWdzQWxhcm1zUmVwbHkSEgoKaGFzVXBk",
            "YXRlZBgBIAEoCCIrChVSZW1vdmVUYWdzQWxhcm1zUmVwbHkSEgoKaGFzUmVt",
            "b3ZlZBgBIAEoCCI2CiFHZXRBbGFybUhpc3RvcnlUYWdzTGlzdEFsYXJtUmVw",
            "bHkSEQoJdGFnc0FsYXJtGAEgAygJIjcKH0dldEFsYXJtSGlzdG9yeUhlYWRl",
            "ckFsYXJtUmVwbHkSFAoMaGVhZGVyc0FsYXJtGAEgAygJIi8KF0dldEV2ZW50",
            "UHJvcGVydGllc1JlcGx5EhQKDGhlYWRlcnNFdmVudBgBIAMoCSIZChdTZXRF",
            "dmVudFByb3BlcnRpZXNSZXBseSJACiFHZXRBbGFybUhpc3RvcnlUYWdQcm9w",
            "ZXJ0aWVzUmVwbHkSGwoTdGFnc0FsYXJtUHJvcGVydGllcxgBIAMoCSIcChpT",
            "ZXRBbGFybUhpc3RvcnlIZWFkZXJSZXBseSIsChpHZXRBbGFybUNvbmZpZ3Vy",
            "YXRpb25SZXBseRIOCgZmaWVsZHMYASABKAUiNwopSW5pdGlhbGl6ZUdldEFs",
            "YXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSCgoCaWQYASABKAMiOAojUmVh",
            "ZEdldEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSEQoJZmlsZUJ5dGVz",
            "GAEgASgMIikKJ0ZpbmFsaXplR2V0QWxhcm1Db25maWd1cmF0aW9uSXRlbXNS",
            "ZXBseSIoChJHZXRDb21tZW50YXJ5UmVwbHkSEgoKY29tbWVudGFyeRgBIAEo",
            "CSIUChJTZXRDb21tZW50YXJ5UmVwbHkiPwoWQ2hlY2tFdmVudHNTdHJlYW1S",
            "ZXBseRIlCgVldmVudBgBIAEoCzIWLmFsYXJtcy5FdmVudEl0ZW1Qcm90byJx",
            "Cg5FdmVudEl0ZW1Qcm90bxItCglldmVudFRpbWUYASABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wEg8KB21lc3NhZ2UYAiABKAkSEAoIcHJpb3Jp",
            "dHkYAyABKAUSDQoFZ3JvdXAYBCABKAkiNQoOVXBkYXRlVGFnUHJvdG8SDwoH",
            "dGFnTmFtZRgBIAEoCRISCgphbGFybVR5cGVzGAIgAygFIjAKDkFsYXJtSXRl",
            "bVByb3RvEg8KB3RhZ05hbWUYASABKAkSDQoFZmllbGQYAiABKAUiKgoLRmls",
            "dGVyUHJvdG8SCwoDa2V5GAEgASgJEg4KBnZhbHVlcxgCIAMoCSKIAQoUQWxh",
            "cm1IaXN0RmlsdGVyUHJvdG8SDQoFbGltaXQYASABKAUSDgoGb2Zmc2V0GAIg",
            "ASgFEhQKDHNvcnRQcm9wZXJ0eRgDIAEoCRIVCg1zb3J0RGlyZWN0aW9uGAQg",
            "ASgJEiQKB2ZpbHRlcnMYBSADKAsyEy5hbGFybXMuRmlsdGVyUHJvdG8y1BIK",
            "BkFsYXJtcxJqChhJbml0aWFsaXplR2V0QWxhcm1zSXRlbXMSJy5hbGFybXMu",
            "SW5pdGlhbGl6ZUdldEFsYXJtc0l0ZW1zUmVxdWVzdBolLmFsYXJtcy5Jbml0",
            "aWFsaXplR2V0QWxhcm1zSXRlbXNSZXBseRJYChJSZWFkR2V0QWxhcm1zSXRl",
            "bXMSIS5hbGFybXMuUmVhZEdldEFsYXJtc0l0ZW1zUmVxdWVzdBofLmFsYXJt",
            "cy5SZWFkR2V0QWxhcm1zSXRlbXNSZXBseRJkChZGaW5hbGl6ZUdldEFsYXJt",
            "c0l0ZW1zEiUuYWxhcm1zLkZpbmFsaXplR2V0QWxhcm1zSXRlbXNSZXF1ZXN0",
            "GiMuYWxhcm1zLkZpbmFsaXplR2V0QWxhcm1zSXRlbXNSZXBseRJMCg5nZXRP",
            "bGRlc3RFdmVudBIdLmFsYXJtcy5nZXRPbGRlc3RFdmVudFJlcXVlc3QaGy5h",
            "bGFybXMuZ2V0T2xkZXN0RXZlbnRSZXBseRJbChNJbml0aWFsaXplR2V0RXZl",
            "bnRzEiIuYWxhcm1zLkluaXRpYWxpemVHZXRFdmVudHNSZXF1ZXN0GiAuYWxh",
            "cm1zLkluaXRpYWxpemVHZXRFdmVudHNSZXBseRJJCg1SZWFkR2V0RXZlbnRz",
            "EhwuYWxhcm1zLlJlYWRHZXRFdmVudHNSZXF1ZXN0GhouYWxhcm1zLlJlYWRH",
            "ZXRFdmVudHNSZXBseRJVChFGaW5hbGl6ZUdldEV2ZW50cxIgLmFsYXJtcy5G",
            "aW5hbGl6ZUdldEV2ZW50c1JlcXVlc3QaHi5hbGFybXMuRmluYWxpemVHZXRF",
            "dmVudHNSZXBseRI6CghzZXRFdmVudBIXLmFsYXJtcy5zZXRFdmVudFJlcXVl",
            "c3QaFS5hbGFybXMuc2V0RXZlbnRSZXBseRJDCgtDcmVhdGVBbGFybRIaLmFs",
            "YXJtcy5DcmVhdGVBbGFybVJlcXVlc3QaGC5hbGFybXMuQ3JlYXRlQWxhcm1S",
            "ZXBseRJDCgtEZWxldGVBbGFybRIaLmFsYXJtcy5EZWxldGVBbGFybVJlcXVl",
            "c3QaGC5hbGFybXMuRGVsZXRlQWxhcm1SZXBseRJSChBVcGRhdGVUYWdzQWxh",
            "cm1zEh8uYWxhcm1zLlVwZGF0ZVRhZ3NBbGFybXNSZXF1ZXN0Gh0uYWxhcm1z",
            "LlVwZGF0ZVRhZ3NBbGFybXNSZXBseRJSChBSZW1vdmVUYWdzQWxhcm1zEh8u",
            "YWxhcm1zLlJlbW92ZVRhZ3NBbGFybXNSZXF1ZXN0Gh0uYWxhcm1zLlJlbW92",
            "ZVRhZ3NBbGFybXNSZXBseRJ2ChxHZXRBbGFybUhpc3RvcnlUYWdzTGlzdEFs",
            "YXJtEisuYWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ3NMaXN0QWxhcm1SZXF1",
            "ZXN0GikuYWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ3NMaXN0QWxhcm1SZXBs",
            "eRJwChpHZXRBbGFybUhpc3RvcnlIZWFkZXJBbGFybRIpLmFsYXJtcy5HZXRB",
            "bGFybUhpc3RvcnlIZWFkZXJBbGFybVJlcXVlc3QaJy5hbGFybXMuR2V0QWxh",
            "cm1IaXN0b3J5SGVhZGVyQWxhcm1SZXBseRJYChJHZXRFdmVudFByb3BlcnRp",
            "ZXMSIS5hbGFybXMuR2V0RXZlbnRQcm9wZXJ0aWVzUmVxdWVzdBofLmFsYXJt",
            "cy5HZXRFdmVudFByb3BlcnRpZXNSZXBseRJYChJTZXRFdmVudFByb3BlcnRp",
            "ZXMSIS5hbGFybXMuU2V0RXZlbnRQcm9wZXJ0aWVzUmVxdWVzdBofLmFsYXJt",
            "cy5TZXRFdmVudFByb3BlcnRpZXNSZXBseRJ2ChxHZXRBbGFybUhpc3RvcnlU",
            "YWdQcm9wZXJ0aWVzEisuYWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ1Byb3Bl",
            "cnRpZXNSZXF1ZXN0GikuYWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ1Byb3Bl",
            "cnRpZXNSZXBseRJhChVTZXRBbGFybUhpc3RvcnlIZWFkZXISJC5hbGFybXMu",
            "U2V0QWxhcm1IaXN0b3J5SGVhZGVyUmVxdWVzdBoiLmFsYXJtcy5TZXRBbGFy",
            "bUhpc3RvcnlIZWFkZXJSZXBseRJhChVHZXRBbGFybUNvbmZpZ3VyYXRpb24S",
            "JC5hbGFybXMuR2V0QWxhcm1Db25maWd1cmF0aW9uUmVxdWVzdBoiLmFsYXJt",
            "cy5HZXRBbGFybUNvbmZpZ3VyYXRpb25SZXBseRKOAQokSW5pdGlhbGl6ZUdl",
            "dEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zEjMuYWxhcm1zLkluaXRpYWxpemVH",
            "ZXRBbGFybUNvbmZpZ3VyYXRpb25JdGVtc1JlcXVlc3QaMS5hbGFybXMuSW5p",
            "dGlhbGl6ZUdldEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSfAoeUmVh",
            "ZEdldEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zEi0uYWxhcm1zLlJlYWRHZXRB",
            "bGFybUNvbmZpZ3VyYXRpb25JdGVtc1JlcXVlc3QaKy5hbGFybXMuUmVhZEdl",
            "dEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSiAEKIkZpbmFsaXplR2V0",
            "QWxhcm1Db25maWd1cmF0aW9uSXRlbXMSMS5hbGFybXMuRmluYWxpemVHZXRB",
            "bGFybUNvbmZpZ3VyYXRpb25JdGVtc1JlcXVlc3QaLy5hbGFybXMuRmluYWxp",
            "emVHZXRBbGFybUNvbmZpZ3VyYXRpb25JdGVtc1JlcGx5EkkKDUdldENvbW1l",
            "bnRhcnkSHC5hbGFybXMuR2V0Q29tbWVudGFyeVJlcXVlc3QaGi5hbGFybXMu",
            "R2V0Q29tbWVudGFyeVJlcGx5EkkKDVNldENvbW1lbnRhcnkSHC5hbGFybXMu",
            "U2V0Q29tbWVudGFyeVJlcXVlc3QaGi5hbGFybXMuU2V0Q29tbWVudGFyeVJl",
            "cGx5ElcKEUNoZWNrRXZlbnRzU3RyZWFtEiAuYWxhcm1zLkNoZWNrRXZlbnRz",
            "U3RyZWFtUmVxdWVzdBoeLmFsYXJtcy5DaGVja0V2ZW50c1N0cmVhbVJlcGx5",
            "MAFCE6oCEEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
      // The second argument lists the files this schema imports. Here that is only the Timestamp
      // descriptor; reading it first runs TimestampReflection's own initialisation. The outer
      // GeneratedClrTypeInfo passes null for file-level enums and extensions. Entries in its array
      // pair with the schema's message types by position, so the first entry maps to the first
      // message. Each property-name array pairs with that message's fields by position too:
      // InitializeGetAlarmsItemsRequest gets AlarmItem, Start, End, Filter for its four fields. A
      // null array, as for getOldestEventRequest, means the message has no fields. The trailing
      // nulls mean no oneofs, nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest), global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest.Parser, new[]{ "AlarmItem", "Start", "End", "Filter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest), global::GrpcProto.Protos.ReadGetAlarmsItemsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest), global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getOldestEventRequest), global::GrpcProto.Protos.getOldestEventRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetEventsRequest), global::GrpcProto.Protos.InitializeGetEventsRequest.Parser, new[]{ "Start", "End", "Filter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetEventsRequest), global::GrpcProto.Protos.ReadGetEventsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetEventsRequest), global::GrpcProto.Protos.FinalizeGetEventsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.setEventRequest), global::GrpcProto.Protos.setEventRequest.Parser, new[]{ "EventItem" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateAlarmRequest), global::GrpcProto.Protos.CreateAlarmRequest.Parser, new[]{ "AlarmName", "ConnectionItem" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteAlarmRequest), global::GrpcProto.Protos.DeleteAlarmRequest.Parser, new[]{ "AlarmName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateTagsAlarmsRequest), global::GrpcProto.Protos.UpdateTagsAlarmsRequest.Parser, new[]{ "AlarmName", "Tags", "NeverDelete", "DaysToKeep" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsAlarmsRequest), global::GrpcProto.Protos.RemoveTagsAlarmsRequest.Parser, new[]{ "AlarmName", "TagNames" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest), global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmRequest.Parser, new[]{ "AlarmName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest), global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmRequest.Parser, new[]{ "AlarmName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest), global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesRequest.Parser, new[]{ "AlarmName", "TagName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest), global::GrpcProto.Protos.SetAlarmHistoryHeaderRequest.Parser, new[]{ "AlarmName", "ConnectionItem" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmConfigurationRequest), global::GrpcProto.Protos.GetAlarmConfigurationRequest.Parser, new[]{ "TagName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest), global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsRequest.Parser, new[]{ "TagsName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest), global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest), global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetCommentaryRequest), global::GrpcProto.Protos.GetCommentaryRequest.Parser, new[]{ "TagName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.EvleVelentaryRequest), global::GrpcProto.Protos.EvleVelentaryRequest.Parser, new[]{ "TagName", "Type", "Commentary" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEventPropertiesRequest), global::GrpcProto.Protos.GetEventPropertiesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetEventPropertiesRequest), global::GrpcProto.Protos.SetEventPropertiesRequest.Parser, new[]{ "SaveEventsToDisk", "NeverDeleteEventsHistory", "DaysToKeepEvents", "DatabaseConnection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckEventsStreamRequest), global::GrpcProto.Protos.CheckEventsStreamRequest.Parser, new[]{ "ClientId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetAlarmsItemsReply), global::GrpcProto.Protos.InitializeGetAlarmsItemsReply.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetAlarmsItemsReply), global::GrpcProto.Protos.ReadGetAlarmsItemsReply.Parser, new[]{ "FileBytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply), global::GrpcProto.Protos.FinalizeGetAlarmsItemsReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getOldestEventReply), global::GrpcProto.Protos.getOldestEventReply.Parser, new[]{ "OldestEventDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetEventsReply), global::GrpcProto.Protos.InitializeGetEventsReply.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetEventsReply), global::GrpcProto.Protos.ReadGetEventsReply.Parser, new[]{ "FileBytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetEventsReply), global::GrpcProto.Protos.FinalizeGetEventsReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.setEventReply), global::GrpcProto.Protos.setEventReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateAlarmReply), global::GrpcProto.Protos.CreateAlarmReply.Parser, new[]{ "HasCreated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteAlarmReply), global::GrpcProto.Protos.DeleteAlarmReply.Parser, new[]{ "HasDeleted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateTagsAlarmsReply), global::GrpcProto.Protos.UpdateTagsAlarmsReply.Parser, new[]{ "HasUpdated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsAlarmsReply), global::GrpcProto.Protos.RemoveTagsAlarmsReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply), global::GrpcProto.Protos.GetAlarmHistoryTagsListAlarmReply.Parser, new[]{ "TagsAlarm" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply), global::GrpcProto.Protos.GetAlarmHistoryHeaderAlarmReply.Parser, new[]{ "HeadersAlarm" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEventPropertiesReply), global::GrpcProto.Protos.GetEventPropertiesReply.Parser, new[]{ "HeadersEvent" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetEventPropertiesReply), global::GrpcProto.Protos.SetEventPropertiesReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply), global::GrpcProto.Protos.GetAlarmHistoryTagPropertiesReply.Parser, new[]{ "TagsAlarmProperties" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetAlarmHistoryHeaderReply), global::GrpcProto.Protos.SetAlarmHistoryHeaderReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAlarmConfigurationReply), global::GrpcProto.Protos.GetAlarmConfigurationReply.Parser, new[]{ "Fields" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply), global::GrpcProto.Protos.InitializeGetAlarmConfigurationItemsReply.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply), global::GrpcProto.Protos.ReadGetAlarmConfigurationItemsReply.Parser, new[]{ "FileBytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply), global::GrpcProto.Protos.FinalizeGetAlarmConfigurationItemsReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetCommentaryReply), global::GrpcProto.Protos.GetCommentaryReply.Parser, new[]{ "Commentary" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.EvleVelentaryReply), global::GrpcProto.Protos.EvleVelentaryReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckEventsStreamReply), global::GrpcProto.Protos.CheckEventsStreamReply.Parser, new[]{ "Event" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.EventItemProto), global::GrpcProto.Protos.EventItemProto.Parser, new[]{ "EventTime", "Message", "Priority", "Group" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UpdateTagProto), global::GrpcProto.Protos.UpdateTagProto.Parser, new[]{ "TagName", "AlarmTypes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AlarmItemProto), global::GrpcProto.Protos.AlarmItemProto.Parser, new[]{ "TagName", "Field" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FilterProto), global::GrpcProto.Protos.FilterProto.Parser, new[]{ "Key", "Values" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AlarmHistFilterProto), global::GrpcProto.Protos.AlarmHistFilterProto.Parser, new[]{ "Limit", "Offset", "SortProperty", "SortDirection", "Filters" }, null, null, null, null)
          }));
    }
    #endregion

  }

}

#endregion Designer generated code
