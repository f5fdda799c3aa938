#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/alarms.proto</summary>
  public static class AlarmsReflection {

    #region Descriptor
    /// <summary>
    /// Holds the one built descriptor and is assigned only in the static constructor. Any read
    /// through Descriptor therefore sees a fully built value, because the runtime runs that
    /// constructor before the first access to any static member of this class.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// This is the only way to reach the descriptor from outside. The first access triggers the
    /// static constructor. If that constructor threw, for example on bad Base64 or a descriptor
    /// that fails to build, this access and every later one throws TypeInitializationException
    /// rather than returning null.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the same object reference on every call and never rebuilds it, so all callers
      // share one descriptor instance.
      get { return descriptor; }
    }

    /// <summary>
    /// Runs at most once per application domain, and its steps must stay in this order: decode the
    /// bytes first, then build the descriptor from them. Reading TimestampReflection.Descriptor in
    /// the dependency array runs that class's own initializer first, so the imported Timestamp file
    /// is complete before this one links against it. The property lists below show three families
    /// of messages, named Initialize, Read and Finalize, for alarm items, events and alarm
    /// configuration items. In each family the Initialize reply carries Id, the Read and Finalize
    /// requests carry Id, and the Read reply carries FileBytes.
    /// </summary>
    static AlarmsReflection() {
      // string.Concat joins the short chunks into one Base64 text before decoding. The decoded
      // bytes are the protobuf binary encoding of a FileDescriptorProto, which is what
      // FromGeneratedCode expects. Convert.FromBase64String throws FormatException if the joined
      // text is not valid Base64, for instance if a chunk gains or loses a character. That
      // exception then surfaces as a failed type initializer.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNQcm90b3MvYWxhcm1zLnByb3RvEgZhbGFybXMaH2dvb2dsZS9wcm90b2J1",
            "Zi90aW1lc3RhbXAucHJvdG8ioAEKH0luaXRpYWxpemVHZXRBbGFybXNJdGVt",
            "c1JlcXVlc3QSKQoJYWxhcm1JdGVtGAEgAygLMhYuYWxhcm1zLkFsYXJtSXRl",
            "bVByb3RvEikKBXN0YXJ0GAIgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
            "dGFtcBInCgNlbmQYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "IicKGVJlYWRHZXRBbGFybXNJdGVtc1JlcXVlc3QSCgoCaWQYASABKAMiKwod",
            "RmluYWxpemVHZXRBbGFybXNJdGVtc1JlcXVlc3QSCgoCaWQYASABKAMiFwoV",
            "Z2V0T2xkZXN0RXZlbnRSZXF1ZXN0InAKGkluaXRpYWxpemVHZXRFdmVudHNS",
            "ZXF1ZXN0EikKBXN0YXJ0GAEgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
            "dGFtcBInCgNlbmQYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1w",
            "IiIKFFJlYWRHZXRFdmVudHNSZXF1ZXN0EgoKAmlkGAEgASgDIiYKGEZpbmFs",
            "aXplR2V0RXZlbnRzUmVxdWVzdBIKCgJpZBgBIAEoAyI8Cg9zZXRFdmVudFJl",
            "cXVlc3QSKQoJZXZlbnRJdGVtGAEgASgLMhYuYWxhcm1zLkV2ZW50SXRlbVBy",
            "b3RvIj8KEkNyZWF0ZUFsYXJtUmVxdWVzdBIRCglhbGFybU5hbWUYASABKAkS",
            "FgoOY29ubmVjdGlvbkl0ZW0YAiABKAkiJwoSRGVsZXRlQWxhcm1SZXF1ZXN0",
            "EhEKCWFsYXJtTmFtZRgBIAEoCSJ7ChdVcGRhdGVUYWdzQWxhcm1zUmVxdWVz",
            "dBIRCglhbGFybU5hbWUYASABKAkSJAoEdGFncxgCIAMoCzIWLmFsYXJtcy5V",
            "cGRhdGVUYWdQcm90bxITCgtuZXZlckRlbGV0ZRgDIAEoCBISCgpkYXlzVG9L",
            "ZWVwGAQgASgFIj4KF1JlbW92ZVRhZ3NBbGFybXNSZXF1ZXN0EhEKCWFsYXJt",
            "TmFtZRgBIAEoCRIQCgh0YWdOYW1lcxgCIAMoCSI4CiNHZXRBbGFybUhpc3Rv",
            "cnlUYWdzTGlzdEFsYXJtUmVxdWVzdBIRCglhbGFybU5hbWUYASABKAkiNgoh",
            "R2V0QWxhcm1IaXN0b3J5SGVhZGVyQWxhcm1SZXF1ZXN0EhEKCWFsYXJtTmFt",
            "ZRgBIAEoCSJJCiNHZXRBbGFybUhpc3RvcnlUYWdQcm9wZXJ0aWVzUmVxdWVz",
            "dBIRCglhbGFybU5hbWUYASABKAkSDwoHdGFnTmFtZRgCIAEoCSJJChxTZXRB",
            "bGFybUhpc3RvcnlIZWFkZXJSZXF1ZXN0EhEKCWFsYXJtTmFtZRgBIAEoCRIW",
            "Cg5jb25uZWN0aW9uSXRlbRgCIAEoCSIvChxHZXRBbGFybUNvbmZpZ3VyYXRp",
            "b25SZXF1ZXN0Eg8KB3RhZ05hbWUYASABKAkiPworSW5pdGlhbGl6ZUdldEFs",
            "YXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVxdWVzdBIQCgh0YWdzTmFtZRgBIAMo",
            "CSIzCiVSZWFkR2V0QWxhcm1Db25maWd1cmF0aW9uSXRlbXNSZXF1ZXN0EgoK",
            "AmlkGAEgASgDIjcKKUZpbmFsaXplR2V0QWxhcm1Db25maWd1cmF0aW9uSXRl",
            "bXNSZXF1ZXN0EgoKAmlkGAEgASgDIjUKFEdldENvbW1lbnRhcnlSZXF1ZXN0",
            "Eg8KB3RhZ05hbWUYASABKAkSDAoEdHlwZRgCIAEoCSJJChRTZXRDb21tZW50",
            "YXJ5UmVxdWVzdBIPCgd0YWdOYW1lGAEgASgJEgwKBHR5cGUYAiABKAkSEgoK",
            "Y29tbWVudGFyeRgDIAEoCSIbChlHZXRFdmVudFByb3BlcnRpZXNSZXF1ZXN0",
            "Io0BChlTZXRFdmVudFByb3BlcnRpZXNSZXF1ZXN0EhgKEHNhdmVFdmVudHNU",
            "b0Rpc2sYASABKAgSIAoYbmV2ZXJEZWxldGVFdmVudHNIaXN0b3J5GAIgASgI",
            "EhgKEGRheXNUb0tlZXBFdmVudHMYAyABKAUSGgoSZGF0YWJhc2VDb25uZWN0",
            "aW9uGAQgASgJIiwKGENoZWNrRXZlbnRzU3RyZWFtUmVxdWVzdBIQCghjbGll",
            "bnRJZBgBIAEoCSIrCh1Jbml0aWFsaXplR2V0QWxhcm1zSXRlbXNSZXBseRIK",
            "CgJpZBgBIAEoAyIsChdSZWFkR2V0QWxhcm1zSXRlbXNSZXBseRIRCglmaWxl",
            "Qnl0ZXMYASABKAwiHQobRmluYWxpemVHZXRBbGFybXNJdGVtc1JlcGx5IkoK",
            "E2dldE9sZGVzdEV2ZW50UmVwbHkSMwoPb2xkZXN0RXZlbnREYXRlGAEgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcCImChhJbml0aWFsaXplR2V0",
            "RXZlbnRzUmVwbHkSCgoCaWQYASABKAMiJwoSUmVhZEdldEV2ZW50c1JlcGx5",
            "EhEKCWZpbGVCeXRlcxgBIAEoDCIYChZGaW5hbGl6ZUdldEV2ZW50c1JlcGx5",
            "Ig8KDXNldEV2ZW50UmVwbHkiJgoQQ3JlYXRlQWxhcm1SZXBseRISCgpoYXND",
            "cmVhdGVkGAEgASgIIiYKEERlbGV0ZUFsYXJtUmVwbHkSEgoKaGFzRGVsZXRl",
            "ZBgBIAEoCCIrChVVcGRhdGVUYWdzQWxhcm1zUmVwbHkSEgoKaGFzVXBkYXRl",
            "ZBgBIAEoCCIrChVSZW1vdmVUYWdzQWxhcm1zUmVwbHkSEgoKaGFzUmVtb3Zl",
            "ZBgBIAEoCCI2CiFHZXRBbGFybUhpc3RvcnlUYWdzTGlzdEFsYXJtUmVwbHkS",
            "EQoJdGFnc0FsYXJtGAEgAygJIjcKH0dldEFsYXJtSGlzdG9yeUhlYWRlckFs",
            "YXJtUmVwbHkSFAoMaGVhZGVyc0FsYXJtGAEgAygJIi8KF0dldEV2ZW50UHJv",
            "cGVydGllc1JlcGx5EhQKDGhlYWRlcnNFdmVudBgBIAMoCSIZChdTZXRFdmVu",
            "dFByb3BlcnRpZXNSZXBseSJACiFHZXRBbGFybUhpc3RvcnlUYWdQcm9wZXJ0",
            "aWVzUmVwbHkSGwoTdGFnc0FsYXJtUHJvcGVydGllcxgBIAMoCSIcChpTZXRB",
            "bGFybUhpc3RvcnlIZWFkZXJSZXBseSIsChpHZXRBbGFybUNvbmZpZ3VyYXRp",
            "b25SZXBseRIOCgZmaWVsZHMYASABKAUiNwopSW5pdGlhbGl6ZUdldEFsYXJt",
            "Q29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSCgoCaWQYASABKAMiOAojUmVhZEdl",
            "dEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSEQoJZmlsZUJ5dGVzGAEg",
            "ASgMIikKJ0ZpbmFsaXplR2V0QWxhcm1Db25maWd1cmF0aW9uSXRlbXNSZXBs",
            "eSIoChJHZXRDb21tZW50YXJ5UmVwbHkSEgoKY29tbWVudGFyeRgBIAEoCSIU",
            "ChJTZXRDb21tZW50YXJ5UmVwbHkiPwoWQ2hlY2tFdmVudHNTdHJlYW1SZXBs",
            "eRIlCgVldmVudBgBIAEoCzIWLmFsYXJtcy5FdmVudEl0ZW1Qcm90byJxCg5F",
            "dmVudEl0ZW1Qcm90bxItCglldmVudFRpbWUYASABKAsyGi5nb29nbGUucHJv",
            "dG9idWYuVGltZXN0YW1wEg8KB21lc3NhZ2UYAiABKAkSEAoIcHJpb3JpdHkY",
            "AyABKAUSDQoFZ3JvdXAYBCABKAkiNQoOVXBkYXRlVGFnUHJvdG8SDwoHdGFn",
            "TmFtZRgBIAEoCRISCgphbGFybVR5cGVzGAIgAygFIjAKDkFsYXJtSXRlbVBy",
            "b3RvEg8KB3RhZ05hbWUYASABKAkSDQoFZmllbGQYAiABKAUy1BIKBkFsYXJt",
            "cxJqChhJbml0aWFsaXplR2V0QWxhcm1zSXRlbXMSJy5hbGFybXMuSW5pdGlh",
            "bGl6ZUdldEFsYXJtc0l0ZW1zUmVxdWVzdBolLmFsYXJtcy5Jbml0aWFsaXpl",
            "R2V0QWxhcm1zSXRlbXNSZXBseRJYChJSZWFkR2V0QWxhcm1zSXRlbXMSIS5h",
            "bGFybXMuUmVhZEdldEFsYXJtc0l0ZW1zUmVxdWVzdBofLmFsYXJtcy5SZWFk",
            "R2V0QWxhcm1zSXRlbXNSZXBseRJkChZGaW5hbGl6ZUdldEFsYXJtc0l0ZW1z",
            "EiUuYWxhcm1zLkZpbmFsaXplR2V0QWxhcm1zSXRlbXNSZXF1ZXN0GiMuYWxh",
            "cm1zLkZpbmFsaXplR2V0QWxhcm1zSXRlbXNSZXBseRJMCg5nZXRPbGRlc3RF",
            "dmVudBIdLmFsYXJtcy5nZXRPbGRlc3RFdmVudFJlcXVlc3QaGy5hbGFybXMu",
            "Z2V0T2xkZXN0RXZlbnRSZXBseRJbChNJbml0aWFsaXplR2V0RXZlbnRzEiIu",
            "YWxhcm1zLkluaXRpYWxpemVHZXRFdmVudHNSZXF1ZXN0GiAuYWxhcm1zLklu",
            "aXRpYWxpemVHZXRFdmVudHNSZXBseRJJCg1SZWFkR2V0RXZlbnRzEhwuYWxh",
            "cm1zLlJlYWRHZXRFdmVudHNSZXF1ZXN0GhouYWxhcm1zLlJlYWRHZXRFdmVu",
            "dHNSZXBseRJVChFGaW5hbGl6ZUdldEV2ZW50cxIgLmFsYXJtcy5GaW5hbGl6",
            "ZUdldEV2ZW50c1JlcXVlc3QaHi5hbGFybXMuRmluYWxpemVHZXRFdmVudHNS",
            "ZXBseRI6CghzZXRFdmVudBIXLmFsYXJtcy5zZXRFdmVudFJlcXVlc3QaFS5h",
            "bGFybXMuc2V0RXZlbnRSZXBseRJDCgtDcmVhdGVBbGFybRIaLmFsYXJtcy5D",
            "cmVhdGVBbGFybVJlcXVlc3QaGC5hbGFybXMuQ3JlYXRlQWxhcm1SZXBseRJD",
            "CgtEZWxldGVBbGFybRIaLmFsYXJtcy5EZWxldGVBbGFybVJlcXVlc3QaGC5h",
            "bGFybXMuRGVsZXRlQWxhcm1SZXBseRJSChBVcGRhdGVUYWdzQWxhcm1zEh8u",
            "YWxhcm1zLlVwZGF0ZVRhZ3NBbGFybXNSZXF1ZXN0Gh0uYWxhcm1zLlVwZGF0",
            "ZVRhZ3NBbGFybXNSZXBseRJSChBSZW1vdmVUYWdzQWxhcm1zEh8uYWxhcm1z",
            "LlJlbW92ZVRhZ3NBbGFybXNSZXF1ZXN0Gh0uYWxhcm1zLlJlbW92ZVRhZ3NB",
            "bGFybXNSZXBseRJ2ChxHZXRBbGFybUhpc3RvcnlUYWdzTGlzdEFsYXJtEisu",
            "YWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ3NMaXN0QWxhcm1SZXF1ZXN0Giku",
            "YWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ3NMaXN0QWxhcm1SZXBseRJwChpH",
            "ZXRBbGFybUhpc3RvcnlIZWFkZXJBbGFybRIpLmFsYXJtcy5HZXRBbGFybUhp",
            "c3RvcnlIZWFkZXJBbGFybVJlcXVlc3QaJy5hbGFybXMuR2V0QWxhcm1IaXN0",
            "b3J5SGVhZGVyQWxhcm1SZXBseRJYChJHZXRFdmVudFByb3BlcnRpZXMSIS5h",
            "bGFybXMuR2V0RXZlbnRQcm9wZXJ0aWVzUmVxdWVzdBofLmFsYXJtcy5HZXRF",
            "dmVudFByb3BlcnRpZXNSZXBseRJYChJTZXRFdmVudFByb3BlcnRpZXMSIS5h",
            "bGFybXMuU2V0RXZlbnRQcm9wZXJ0aWVzUmVxdWVzdBofLmFsYXJtcy5TZXRF",
            "dmVudFByb3BlcnRpZXNSZXBseRJ2ChxHZXRBbGFybUhpc3RvcnlUYWdQcm9w",
            "ZXJ0aWVzEisuYWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ1Byb3BlcnRpZXNS",
            "ZXF1ZXN0GikuYWxhcm1zLkdldEFsYXJtSGlzdG9yeVRhZ1Byb3BlcnRpZXNS",
            "ZXBseRJhChVTZXRBbGFybUhpc3RvcnlIZWFkZXISJC5hbGFybXMuU2V0QWxh",
            "cm1IaXN0b3J5SGVhZGVyUmVxdWVzdBoiLmFsYXJtcy5TZXRBbGFybUhpc3Rv",
            "cnlIZWFkZXJSZXBseRJhChVHZXRBbGFybUNvbmZpZ3VyYXRpb24SJC5hbGFy",
            "bXMuR2V0QWxhcm1Db25maWd1cmF0aW9uUmVxdWVzdBoiLmFsYXJtcy5HZXRB",
            "bGFybUNvbmZpZ3VyYXRpb25SZXBseRKOAQokSW5pdGlhbGl6ZUdldEFsYXJt",
            "Q29uZmlndXJhdGlvbkl0ZW1zEjMuYWxhcm1zLkluaXRpYWxpemVHZXRBbGFy",
            "bUNvbmZpZ3VyYXRpb25JdGVtc1JlcXVlc3QaMS5hbGFybXMuSW5pdGlhbGl6",
            "ZUdldEFsYXJtQ29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSfAoeUmVhZEdldEFs",
            "YXJtQ29uZmlndXJhdGlvbkl0ZW1zEi0uYWxhcm1zLlJlYWRHZXRBbGFybUNv",
            "bmZpZ3VyYXRpb25JdGVtc1JlcXVlc3QaKy5hbGFybXMuUmVhZEdldEFsYXJt",
            "Q29uZmlndXJhdGlvbkl0ZW1zUmVwbHkSiAEKIkZpbmFsaXplR2V0QWxhcm1D",
            "b25maWd1cmF0aW9uSXRlbXMSMS5hbGFybXMuRmluYWxpemVHZXRBbGFybUNv",
            "bmZpZ3VyYXRpb25JdGVtc1JlcXVlc3QaLy5hbGFybXMuRmluYWxpemVHZXRB",
            "bGFybUNvbmZpZ3VyYXRpb25JdGVtc1JlcGx5EkkKDUdldENvbW1lbnRhcnkS",
            "HC5hbGFybXMuR2V0Q29tbWVudGFyeVJlcXVlc3QaGi5hbGFybXMuR2V0Q29t",
            "bWVudGFyeVJlcGx5EkkKDVNldENvbW1lbnRhcnkSHC5hbGFybXMuU2V0Q29t",
            "bWVudGFyeVJlcXVlc3QaGi5hbGFybXMuU2V0Q29tbWVudGFyeVJlcGx5ElcK",
            "EUNoZWNrRXZlbnRzU3RyZWFtEiAuYWxhcm1zLkNoZWNrRXZlbnRzU3RyZWFt",
            "UmVxdWVzdBoeLmFsYXJtcy5DaGVja0V2ZW50c1N0cmVhbVJlcGx5MAFCE6oC",
            "EEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
      // FromGeneratedCode parses descriptorData and links it against the dependency array, which
      // needs a descriptor for every file the serialized schema imports. It then attaches the CLR
      // information. In the outer GeneratedClrTypeInfo, the two nulls mean there are no file-level
      // enums and no extensions. Each inner entry pairs by position with a message type in the
      // declared order of the schema. Its string array names the C# properties for that message's
      // fields in field order, and it is null where a message has no fields, as for
      // getOldestEventRequest and setEventReply. Each entry's four trailing nulls mean no oneofs,
      // nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest), global::GrpcProto.Protos.InitializeGetAlarmsItemsRequest.Parser, new[]{ "AlarmItem", "Start", "End" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadGetAlarmsItemsRequest), global::GrpcProto.Protos.ReadGetAlarmsItemsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest), global::GrpcProto.Protos.FinalizeGetAlarmsItemsRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.getOldestEventRequest), global::GrpcProto.Protos.getOldestEventRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeGetEventsRequest), global::GrpcProto.Protos.InitializeGetEventsRequest.Parser, new[]{ "Start", "End" }, null, null, null, null),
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
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AlarmItemProto), global::GrpcProto.Protos.AlarmItemProto.Parser, new[]{ "TagName", "Field" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
