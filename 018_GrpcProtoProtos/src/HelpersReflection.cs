#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/helpers.proto</summary>
  public static partial class HelpersReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/helpers.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field the static constructor fills in. The runtime runs that constructor
      // before the first use of this class, so callers never see an unset value. If decoding or
      // building fails there, the runtime reports a TypeInitializationException on this and every
      // later access, and the class stays unusable for the life of the application domain.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, at the end of the static constructor, and never reassigned anywhere
    /// in this class. Because it is private and only read through Descriptor, all message types and
    /// service code share this single descriptor instance rather than building their own.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, when the class is first used. It does two steps in a fixed
    /// order: it decodes the byte form of the schema, and then it hands those bytes to the protobuf
    /// runtime together with the dependency list and the type bindings. The descriptor field is
    /// written only after both steps succeed.
    /// </summary>
    static HelpersReflection() {
      // The literal pieces are joined by string.Concat into one Base64 text, and
      // Convert.FromBase64String turns it into the serialized FileDescriptorProto bytes. The text
      // must stay intact. A broken character or bad padding makes FromBase64String throw
      // FormatException during type initialization. Any other change alters the schema the runtime
      // sees, which then no longer matches the C# bindings passed on the next statement.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvaGVscGVycy5wcm90bxIHaGVscGVycxobZ29vZ2xlL3Byb3Rv",
            "YnVmL2VtcHR5LnByb3RvIh0KG0hhc1J1bnRpbWVDb25uZWN0aW9uUmVxdWVz",
            "dCIXChVHZXRJbnN0YWxsUGF0aFJlcXVlc3QiEwoRR2V0QXBwUGF0aFJlcXVl",
            "c3QiFwoVR2V0UHJvamVjdFBhdGhSZXF1ZXN0IhcKFUdldFByb2plY3RGaWxl",
            "UmVxdWVzdCIdChtHZXRTdGFydHVwU2NyZWVuTmFtZVJlcXVlc3QiGgoYR2V0",
            "UlRUaW1lWm9uZUluZm9SZXF1ZXN0IhoKGEdldFJlZHVuZGFuY3lJbmZvUmVx",
            "dWVzdCIfCh1HZXRMaWNlbnNlU2VyaWFsTnVtYmVyUmVxdWVzdCIkCiJHZXRS",
            "dW50aW1lT3BlcmF0aW9uYWxTeXN0ZW1SZXF1ZXN0IhkKF0lzUnVudGltZVdp",
            "bmRvd3NSZXF1ZXN0IhcKFUlzUnVudGltZUxpbnV4UmVxdWVzdCI2CihDaGVj",
            "a1Byb2plY3RTZXR0aW5nc0NoYW5nZWRTdHJlYW1SZXF1ZXN0EgoKAmlkGAEg",
            "ASgJIhUKE0dldEVtYWlsTGlzdFJlcXVlc3QiKAoXR2V0RW1haWxTZXR0aW5n",
            "c1JlcXVlc3QSDQoFYWxpYXMYASABKAkilwEKEkNyZWF0ZUVtYWlsUmVxdWVz",
            "dBINCgVhbGlhcxgBIAEoCRI/Cgpwcm9wZXJ0aWVzGAIgAygLMisuaGVscGVy",
            "cy5DcmVhdGVFbWFpbFJlcXVlc3QuUHJvcGVydGllc0VudHJ5GjEKD1Byb3Bl",
            "cnRpZXNFbnRyeRILCgNrZXkYASABKAkSDQoFdmFsdWUYAiABKAk6AjgBIiMK",
            "EkRlbGV0ZUVtYWlsUmVxdWVzdBINCgVhbGlhcxgBIAEoCSIYChZHZXRXaGF0",
            "c0FwcExpc3RSZXF1ZXN0IisKGkdldFdoYXRzQXBwU2V0dGluZ3NSZXF1ZXN0",
            "Eg0KBWFsaWFzGAEgASgJIp0BChVDcmVhdGVXaGF0c0FwcFJlcXVlc3QSDQoF",
            "YWxpYXMYASABKAkSQgoKcHJvcGVydGllcxgCIAMoCzIuLmhlbHBlcnMuQ3Jl",
            "YXRlV2hhdHNBcHBSZXF1ZXN0LlByb3BlcnRpZXNFbnRyeRoxCg9Qcm9wZXJ0",
            "aWVzRW50cnkSCwoDa2V5GAEgASgJEg0KBXZhbHVlGAIgASgJOgI4ASImChVE",
            "ZWxldGVXaGF0c0FwcFJlcXVlc3QSDQoFYWxpYXMYASABKAkiSwoYU2F2ZVJl",
            "dGVudGl2ZUZpbGVSZXF1ZXN0EhYKDmNoZWNrUmV0ZW50aXZlGAEgASgIEhcK",
            "D2NoZWNrVGltZWRBbGFybRgCIAEoCCJNChlIYXNSdW50aW1lQ29ubmVjdGlv",
            "blJlcGx5EhUKDWhhc0Nvbm5lY3Rpb24YASABKAgSGQoRcnVudGltZUluc3Rh",
            "bmNlSWQYAiABKAkiKgoTR2V0SW5zdGFsbFBhdGhSZXBseRITCgtpbnN0YWxs",
            "UGF0aBgBIAEoCSIiCg9HZXRBcHBQYXRoUmVwbHkSDwoHYXBwUGF0aBgBIAEo",
            "CSIqChNHZXRQcm9qZWN0UGF0aFJlcGx5EhMKC3Byb2plY3RQYXRoGAEgASgJ",
            "IioKE0dldFByb2plY3RGaWxlUmVwbHkSEwoLcHJvamVjdEZpbGUYASABKAki",
            "NgoZR2V0U3RhcnR1cFNjcmVlbk5hbWVSZXBseRIZChFzdGFydHVwU2NyZWVu",
            "TmFtZRgBIAEoCSIwChZHZXRSVFRpbWVab25lSW5mb1JlcGx5EhYKDnJUVGlt",
            "ZVpvbmVJbmZvGAEgASgJIjAKFkdldFJlZHVuZGFuY3lJbmZvUmVwbHkSFgoO",
            "cmVkdW5kYW5jeUluZm8YASABKAkiMwobR2V0TGljZW5zZVNlcmlhbE51bWJl",
            "clJlcGx5EhQKDHNlcmlhbE51bWJlchgBIAEoCSIyCiBHZXRSdW50aW1lT3Bl",
            "cmF0aW9uYWxTeXN0ZW1SZXBseRIOCgZzb05hbWUYASABKAkiJAoVSXNSdW50",
            "aW1lV2luZG93c1JlcGx5EgsKA3JldBgBIAEoCCIiChNJc1J1bnRpbWVMaW51",
            "eFJlcGx5EgsKA3JldBgBIAEoCCI2CiZDaGVja1Byb2plY3RTZXR0aW5nc0No",
            "YW5nZWRTdHJlYW1SZXBseRIMCgRmaWxlGAEgASgMIiMKEUdldEVtYWlsTGlz",
            "dFJlcGx5Eg4KBmVtYWlscxgBIAMoCSJCChVHZXRFbWFpbFNldHRpbmdzUmVw",
            "bHkSKQoFZW1haWwYASABKAsyGi5oZWxwZXJzLkVtYWlsU2V0dGluZ1Byb3Rv",
            "IiEKEENyZWF0ZUVtYWlsUmVwbHkSDQoFZXJyb3IYASABKAUiIQoQRGVsZXRl",
            "RW1haWxSZXBseRINCgVlcnJvchgBIAEoBSIpChRHZXRXaGF0c0FwcExpc3RS",
            "ZXBseRIRCgl3aGF0c0FwcHMYASADKAkiSwoYR2V0V2hhdHNBcHBTZXR0aW5n",
            "c1JlcGx5Ei8KCHdoYXRzQXBwGAEgASgLMh0uaGVscGVycy5XaGF0c0FwcFNl",
            "dHRpbmdQcm90byIkChNDcmVhdGVXaGF0c0FwcFJlcGx5Eg0KBWVycm9yGAEg",
            "ASgFIiQKE0RlbGV0ZVdoYXRzQXBwUmVwbHkSDQoFZXJyb3IYASABKAUiJwoW",
            "U2F2ZVJldGVudGl2ZUZpbGVSZXBseRINCgVzYXZlZBgBIAEoCCKOAQoRRW1h",
            "aWxTZXR0aW5nUHJvdG8SDQoFYWxpYXMYASABKAkSDQoFZW1haWwYAiABKAkS",
            "EAoIdXNlcm5hbWUYAyABKAkSEAoIcGFzc3dvcmQYBCABKAkSEwoLZGlzcGxh",
            "eU5hbWUYBSABKAkSEAoIc210cEhvc3QYBiABKAkSEAoIc210cFBvcnQYByAB",
            "KAkiVAoUV2hhdHNBcHBTZXR0aW5nUHJvdG8SDQoFYWxpYXMYASABKAkSEwoL",
            "cGhvbmVOdW1iZXIYAiABKAkSGAoQdHdpbGlvQWNjb3VudFNJRBgDIAEoCTLm",
            "DwoHSGVscGVycxJgChRIYXNSdW50aW1lQ29ubmVjdGlvbhIkLmhlbHBlcnMu",
            "SGFzUnVudGltZUNvbm5lY3Rpb25SZXF1ZXN0GiIuaGVscGVycy5IYXNSdW50",
            "aW1lQ29ubmVjdGlvblJlcGx5Ek4KDkdldEluc3RhbGxQYXRoEh4uaGVscGVy",
            "cy5HZXRJbnN0YWxsUGF0aFJlcXVlc3QaHC5oZWxwZXJzLkdldEluc3RhbGxQ",
            "YXRoUmVwbHkSQgoKR2V0QXBwUGF0aBIaLmhlbHBlcnMuR2V0QXBwUGF0aFJl",
            "cXVlc3QaGC5oZWxwZXJzLkdldEFwcFBhdGhSZXBseRJOCg5HZXRQcm9qZWN0",
            "UGF0aBIeLmhlbHBlcnMuR2V0UHJvamVjdFBhdGhSZXF1ZXN0GhwuaGVscGVy",
            "cy5HZXRQcm9qZWN0UGF0aFJlcGx5Ek4KDkdldFByb2plY3RGaWxlEh4uaGVs",
            "cGVycy5HZXRQcm9qZWN0RmlsZVJlcXVlc3QaHC5oZWxwZXJzLkdldFByb2pl",
            "Y3RGaWxlUmVwbHkSYAoUR2V0U3RhcnR1cFNjcmVlbk5hbWUSJC5oZWxwZXJz",
            "LkdldFN0YXJ0dXBTY3JlZW5OYW1lUmVxdWVzdBoiLmhlbHBlcnMuR2V0U3Rh",
            "cnR1cFNjcmVlbk5hbWVSZXBseRJXChFHZXRSVFRpbWVab25lSW5mbxIhLmhl",
            "bHBlcnMuR2V0UlRUaW1lWm9uZUluZm9SZXF1ZXN0Gh8uaGVscGVycy5HZXRS",
            "VFRpbWVab25lSW5mb1JlcGx5ElcKEUdldFJlZHVuZGFuY3lJbmZvEiEuaGVs",
            "cGVycy5HZXRSZWR1bmRhbmN5SW5mb1JlcXVlc3QaHy5oZWxwZXJzLkdldFJl",
            "ZHVuZGFuY3lJbmZvUmVwbHkSZgoWR2V0TGljZW5zZVNlcmlhbE51bWJlchIm",
            "LmhlbHBlcnMuR2V0TGljZW5zZVNlcmlhbE51bWJlclJlcXVlc3QaJC5oZWxw",
            "ZXJzLkdldExpY2Vuc2VTZXJpYWxOdW1iZXJSZXBseRJ1ChtHZXRSdW50aW1l",
            "T3BlcmF0aW9uYWxTeXN0ZW0SKy5oZWxwZXJzLkdldFJ1bnRpbWVPcGVyYXRp",
            "b25hbFN5c3RlbVJlcXVlc3QaKS5oZWxwZXJzLkdldFJ1bnRpbWVPcGVyYXRp",
            "b25hbFN5c3RlbVJlcGx5ElQKEElzUnVudGltZVdpbmRvd3MSIC5oZWxwZXJz",
            "LklzUnVudGltZVdpbmRvd3NSZXF1ZXN0Gh4uaGVscGVycy5Jc1J1bnRpbWVX",
            "aW5kb3dzUmVwbHkSTgoOSXNSdW50aW1lTGludXgSHi5oZWxwZXJzLklzUnVu",
            "dGltZUxpbnV4UmVxdWVzdBocLmhlbHBlcnMuSXNSdW50aW1lTGludXhSZXBs",
            "eRJXChFTYXZlUmV0ZW50aXZlRmlsZRIhLmhlbHBlcnMuU2F2ZVJldGVudGl2",
            "ZUZpbGVSZXF1ZXN0Gh8uaGVscGVycy5TYXZlUmV0ZW50aXZlRmlsZVJlcGx5",
            "EkcKFVJlbG9hZFByb2plY3RTZXR0aW5ncxIWLmdvb2dsZS5wcm90b2J1Zi5F",
            "bXB0eRoWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRKJAQohQ2hlY2tQcm9qZWN0",
            "U2V0dGluZ3NDaGFuZ2VkU3RyZWFtEjEuaGVscGVycy5DaGVja1Byb2plY3RT",
            "ZXR0aW5nc0NoYW5nZWRTdHJlYW1SZXF1ZXN0Gi8uaGVscGVycy5DaGVja1By",
            "b2plY3RTZXR0aW5nc0NoYW5nZWRTdHJlYW1SZXBseTABEkgKDEdldEVtYWls",
            "TGlzdBIcLmhlbHBlcnMuR2V0RW1haWxMaXN0UmVxdWVzdBoaLmhlbHBlcnMu",
            "R2V0RW1haWxMaXN0UmVwbHkSVAoQR2V0RW1haWxTZXR0aW5ncxIgLmhlbHBl",
            "cnMuR2V0RW1haWxTZXR0aW5nc1JlcXVlc3QaHi5oZWxwZXJzLkdldEVtYWls",
            "U2V0dGluZ3NSZXBseRJFCgtDcmVhdGVFbWFpbBIbLmhlbHBlcnMuQ3JlYXRl",
            "RW1haWxSZXF1ZXN0GhkuaGVscGVycy5DcmVhdGVFbWFpbFJlcGx5EkUKC0Rl",
            "bGV0ZUVtYWlsEhsuaGVscGVycy5EZWxldGVFbWFpbFJlcXVlc3QaGS5oZWxw",
            "ZXJzLkRlbGV0ZUVtYWlsUmVwbHkSUQoPR2V0V2hhdHNBcHBMaXN0Eh8uaGVs",
            "cGVycy5HZXRXaGF0c0FwcExpc3RSZXF1ZXN0Gh0uaGVscGVycy5HZXRXaGF0",
            "c0FwcExpc3RSZXBseRJdChNHZXRXaGF0c0FwcFNldHRpbmdzEiMuaGVscGVy",
            "cy5HZXRXaGF0c0FwcFNldHRpbmdzUmVxdWVzdBohLmhlbHBlcnMuR2V0V2hh",
            "dHNBcHBTZXR0aW5nc1JlcGx5Ek4KDkNyZWF0ZVdoYXRzQXBwEh4uaGVscGVy",
            "cy5DcmVhdGVXaGF0c0FwcFJlcXVlc3QaHC5oZWxwZXJzLkNyZWF0ZVdoYXRz",
            "QXBwUmVwbHkSTgoORGVsZXRlV2hhdHNBcHASHi5oZWxwZXJzLkRlbGV0ZVdo",
            "YXRzQXBwUmVxdWVzdBocLmhlbHBlcnMuRGVsZXRlV2hhdHNBcHBSZXBseUIT",
            "qgIQR3JwY1Byb3RvLlByb3Rvc2IGcHJvdG8z"));
      // FromGeneratedCode parses the bytes and resolves imports against the dependency array,
      // which must list imported files in the order the schema declares them; here that is only
      // the Empty descriptor. It then pairs each GeneratedClrTypeInfo with a message by position,
      // so the list must follow the schema's message order exactly. Inside each entry, the
      // property-name array maps to fields in the same way. For example, in EmailSettingProto
      // "Alias" binds to the first field and "SmtpPort" to the seventh. Messages without fields
      // pass null for names. The { null, } slot on CreateEmailRequest and CreateWhatsAppRequest
      // covers the map-entry message behind Properties, which has no C# class. The outer two nulls
      // mean the file declares no top-level enums or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.HasRuntimeConnectionRequest), global::GrpcProto.Protos.HasRuntimeConnectionRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetInstallPathRequest), global::GrpcProto.Protos.GetInstallPathRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAppPathRequest), global::GrpcProto.Protos.GetAppPathRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetProjectPathRequest), global::GrpcProto.Protos.GetProjectPathRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetProjectFileRequest), global::GrpcProto.Protos.GetProjectFileRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetStartupScreenNameRequest), global::GrpcProto.Protos.GetStartupScreenNameRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRTTimeZoneInfoRequest), global::GrpcProto.Protos.GetRTTimeZoneInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRedundancyInfoRequest), global::GrpcProto.Protos.GetRedundancyInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetLicenseSerialNumberRequest), global::GrpcProto.Protos.GetLicenseSerialNumberRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest), global::GrpcProto.Protos.GetRuntimeOperationalSystemRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.IsRuntimeWindowsRequest), global::GrpcProto.Protos.IsRuntimeWindowsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.IsRuntimeLinuxRequest), global::GrpcProto.Protos.IsRuntimeLinuxRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest), global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailListRequest), global::GrpcProto.Protos.GetEmailListRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailSettingsRequest), global::GrpcProto.Protos.GetEmailSettingsRequest.Parser, new[]{ "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateEmailRequest), global::GrpcProto.Protos.CreateEmailRequest.Parser, new[]{ "Alias", "Properties" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteEmailRequest), global::GrpcProto.Protos.DeleteEmailRequest.Parser, new[]{ "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppListRequest), global::GrpcProto.Protos.GetWhatsAppListRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppSettingsRequest), global::GrpcProto.Protos.GetWhatsAppSettingsRequest.Parser, new[]{ "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateWhatsAppRequest), global::GrpcProto.Protos.CreateWhatsAppRequest.Parser, new[]{ "Alias", "Properties" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteWhatsAppRequest), global::GrpcProto.Protos.DeleteWhatsAppRequest.Parser, new[]{ "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveRetentiveFileRequest), global::GrpcProto.Protos.SaveRetentiveFileRequest.Parser, new[]{ "CheckRetentive", "CheckTimedAlarm" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.HasRuntimeConnectionReply), global::GrpcProto.Protos.HasRuntimeConnectionReply.Parser, new[]{ "HasConnection", "RuntimeInstanceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetInstallPathReply), global::GrpcProto.Protos.GetInstallPathReply.Parser, new[]{ "InstallPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAppPathReply), global::GrpcProto.Protos.GetAppPathReply.Parser, new[]{ "AppPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetProjectPathReply), global::GrpcProto.Protos.GetProjectPathReply.Parser, new[]{ "ProjectPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetProjectFileReply), global::GrpcProto.Protos.GetProjectFileReply.Parser, new[]{ "ProjectFile" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetStartupScreenNameReply), global::GrpcProto.Protos.GetStartupScreenNameReply.Parser, new[]{ "StartupScreenName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRTTimeZoneInfoReply), global::GrpcProto.Protos.GetRTTimeZoneInfoReply.Parser, new[]{ "RTTimeZoneInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRedundancyInfoReply), global::GrpcProto.Protos.GetRedundancyInfoReply.Parser, new[]{ "RedundancyInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetLicenseSerialNumberReply), global::GrpcProto.Protos.GetLicenseSerialNumberReply.Parser, new[]{ "SerialNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRuntimeOperationalSystemReply), global::GrpcProto.Protos.GetRuntimeOperationalSystemReply.Parser, new[]{ "SoName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.IsRuntimeWindowsReply), global::GrpcProto.Protos.IsRuntimeWindowsReply.Parser, new[]{ "Ret" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.IsRuntimeLinuxReply), global::GrpcProto.Protos.IsRuntimeLinuxReply.Parser, new[]{ "Ret" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply), global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply.Parser, new[]{ "File" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailListReply), global::GrpcProto.Protos.GetEmailListReply.Parser, new[]{ "Emails" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailSettingsReply), global::GrpcProto.Protos.GetEmailSettingsReply.Parser, new[]{ "Email" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateEmailReply), global::GrpcProto.Protos.CreateEmailReply.Parser, new[]{ "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteEmailReply), global::GrpcProto.Protos.DeleteEmailReply.Parser, new[]{ "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppListReply), global::GrpcProto.Protos.GetWhatsAppListReply.Parser, new[]{ "WhatsApps" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppSettingsReply), global::GrpcProto.Protos.GetWhatsAppSettingsReply.Parser, new[]{ "WhatsApp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateWhatsAppReply), global::GrpcProto.Protos.CreateWhatsAppReply.Parser, new[]{ "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteWhatsAppReply), global::GrpcProto.Protos.DeleteWhatsAppReply.Parser, new[]{ "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveRetentiveFileReply), global::GrpcProto.Protos.SaveRetentiveFileReply.Parser, new[]{ "Saved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.EmailSettingProto), global::GrpcProto.Protos.EmailSettingProto.Parser, new[]{ "Alias", "Email", "Username", "Password", "DisplayName", "SmtpHost", "SmtpPort" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.WhatsAppSettingProto), global::GrpcProto.Protos.WhatsAppSettingProto.Parser, new[]{ "Alias", "PhoneNumber", "TwilioAccountSID" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
