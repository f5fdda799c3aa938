/*
 * Rebuilds the protobuf reflection descriptor for a set of request, reply and settings messages
 * from an embedded, Base64-encoded file description, and binds each message descriptor to its C#
 * class and parser. The static constructor decodes the text and passes the bytes to
 * FileDescriptor.FromGeneratedCode, together with an empty dependency list and a table of CLR type
 * information. It stores the result in one private static field, and Descriptor hands back that
 * same instance to every caller. Callers need no setup call, because the runtime runs the static
 * constructor before Descriptor is first read.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace GrpcProto.Protos {
  /// <summary>
  /// Declared abstract and given only static members, so it is never instantiated and works only as
  /// a holder for the file-wide descriptor. The message classes named in its static constructor,
  /// such as EmailSettingProto and WhatsAppSettingProto, are separate types. This class reaches
  /// them only through typeof and their static Parser properties, so renaming or moving any of
  /// those classes means the matching entry in the type table must change with it.
  /// </summary>
  public abstract class HelpersReflection {

    #region Descriptor
    /// <summary>
    /// Entry point to the file-wide descriptor. Through FileDescriptor.MessageTypes a caller can
    /// walk the top-level messages in the same order as the type table below. Each message
    /// descriptor exposes its fields and the CLR type bound to it. For example, the last message is
    /// bound to WhatsAppSettingProto, whose fields map to the properties Alias, PhoneNumber and
    /// TwilioAccountSID in that order, and the one before it to EmailSettingProto with seven
    /// properties from Alias to SmtpPort.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // No locking or null check is needed here. The static constructor has finished before this
      // getter can run, so the field is already set whenever it is read. Every call therefore
      // returns the same object, and reference comparisons between descriptors obtained this way
      // hold.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor and not reassigned anywhere in this class. If
    /// building the descriptor throws, for example on malformed Base64 or on bytes that disagree
    /// with the type table, the exception surfaces as a TypeInitializationException. The same
    /// exception is raised again on every later access to this class, so no caller ever reads this
    /// field as null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, thread-safely, before the first access to any static member. The type table it
    /// builds gives each message its class, its Parser and the C# property names of its fields, in
    /// field order. A null name list marks a message with no fields, such as GetInstallPathRequest,
    /// while SaveRetentiveFileRequest lists CheckRetentive and then CheckTimedAlarm.
    /// CreateEmailRequest and CreateWhatsAppRequest each pass a one-item nested list holding null,
    /// because their Properties field is a map and the map's entry message has no C# class of its
    /// own.
    /// </summary>
    static HelpersReflection() {
      // The call takes three inputs: the decoded descriptor bytes, an empty dependency array and a
      // GeneratedClrTypeInfo tree. The empty array means the encoded file imports no other proto
      // file; any import would need its FileDescriptor listed here, or building fails. The outer
      // node passes null for enums and extensions, so the file declares neither. Its list is
      // paired with the file's top-level messages by position: entry 0,
      // HasRuntimeConnectionRequest, binds to the first message, entry 1 to the second, and so on.
      // Reordering the list without changing the bytes would pair classes with the wrong
      // descriptors.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(global::System.Convert.FromBase64String(
          "ChRQcm90b3MvaGVscGVycy5wcm90bxIHaGVscGVycyIdChtIYXNSdW50aW1l" +
          "Q29ubmVjdGlvblJlcXVlc3QiFwoVR2V0SW5zdGFsbFBhdGhSZXF1ZXN0IhMK" +
          "EUdldEFwcFBhdGhSZXF1ZXN0IhcKFUdldFByb2plY3RQYXRoUmVxdWVzdCIX" +
          "ChVHZXRQcm9qZWN0RmlsZVJlcXVlc3QiHQobR2V0U3RhcnR1cFNjcmVlbk5h" +
          "bWVSZXF1ZXN0IhoKGEdldFJUVGltZVpvbmVJbmZvUmVxdWVzdCIaChhHZXRS" +
          "ZWR1bmRhbmN5SW5mb1JlcXVlc3QiHwodR2V0TGljZW5zZVNlcmlhbE51bWJl" +
          "clJlcXVlc3QiJAoiR2V0UnVudGltZU9wZXJhdGlvbmFsU3lzdGVtUmVxdWVz" +
          "dCIZChdJc1J1bnRpbWVXaW5kb3dzUmVxdWVzdCIXChVJc1J1bnRpbWVMaW51" +
          "eFJlcXVlc3QiNgooQ2hlY2tQcm9qZWN0U2V0dGluZ3NDaGFuZ2VkU3RyZWFt" +
          "UmVxdWVzdBIKCgJpZBgBIAEoCSIVChNHZXRFbWFpbExpc3RSZXF1ZXN0IigK" +
          "F0dldEVtYWlsU2V0dGluZ3NSZXF1ZXN0Eg0KBWFsaWFzGAEgASgJIpcBChJD" +
          "cmVhdGVFbWFpbFJlcXVlc3QSDQoFYWxpYXMYASABKAkSPwoKcHJvcGVydGll" +
          "cxgCIAMoCzIrLmhlbHBlcnMuQ3JlYXRlRW1haWxSZXF1ZXN0LlByb3BlcnRp" +
          "ZXNFbnRyeRoxCg9Qcm9wZXJ0aWVzRW50cnkSCwoDa2V5GAEgASgJEg0KBXZh" +
          "bHVlGAIgASgJOgI4ASIjChJEZWxldGVFbWFpbFJlcXVlc3QSDQoFYWxpYXMY" +
          "ASABKAkiGAoWR2V0V2hhdHNBcHBMaXN0UmVxdWVzdCIrChpHZXRXaGF0c0Fw" +
          "cFNldHRpbmdzUmVxdWVzdBINCgVhbGlhcxgBIAEoCSKdAQoVQ3JlYXRlV2hh" +
          "dHNBcHBSZXF1ZXN0Eg0KBWFsaWFzGAEgASgJEkIKCnByb3BlcnRpZXMYAiAD" +
          "KAsyLi5oZWxwZXJzLkNyZWF0ZVdoYXRzQXBwUmVxdWVzdC5Qcm9wZXJ0aWVz" +
          "RW50cnkaMQoPUHJvcGVydGllc0VudHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1" +
          "ZRgCIAEoCToCOAEiJgoVRGVsZXRlV2hhdHNBcHBSZXF1ZXN0Eg0KBWFsaWFz" +
          "GAEgASgJIksKGFNhdmVSZXRlbnRpdmVGaWxlUmVxdWVzdBIWCg5jaGVja1Jl" +
          "dGVudGl2ZRgBIAEoCBIXCg9jaGVja1RpbWVkQWxhcm0YAiABKAgiMgoZSGFz" +
          "UnVudGltZUNvbm5lY3Rpb25SZXBseRIVCg1oYXNDb25uZWN0aW9uGAEgASgI" +
          "IioKE0dldEluc3RhbGxQYXRoUmVwbHkSEwoLaW5zdGFsbFBhdGgYASABKAki" +
          "IgoPR2V0QXBwUGF0aFJlcGx5Eg8KB2FwcFBhdGgYASABKAkiKgoTR2V0UHJv" +
          "amVjdFBhdGhSZXBseRITCgtwcm9qZWN0UGF0aBgBIAEoCSIqChNHZXRQcm9q" +
          "ZWN0RmlsZVJlcGx5EhMKC3Byb2plY3RGaWxlGAEgASgJIjYKGUdldFN0YXJ0" +
          "dXBTY3JlZW5OYW1lUmVwbHkSGQoRc3RhcnR1cFNjcmVlbk5hbWUYASABKAki" +
          "MAoWR2V0UlRUaW1lWm9uZUluZm9SZXBseRIWCg5yVFRpbWVab25lSW5mbxgB" +
          "IAEoCSIwChZHZXRSZWR1bmRhbmN5SW5mb1JlcGx5EhYKDnJlZHVuZGFuY3lJ" +
          "bmZvGAEgASgJIjMKG0dldExpY2Vuc2VTZXJpYWxOdW1iZXJSZXBseRIUCgxz" +
          "ZXJpYWxOdW1iZXIYASABKAkiMgogR2V0UnVudGltZU9wZXJhdGlvbmFsU3lz" +
          "dGVtUmVwbHkSDgoGc29OYW1lGAEgASgJIiQKFUlzUnVudGltZVdpbmRvd3NS" +
          "ZXBseRILCgNyZXQYASABKAgiIgoTSXNSdW50aW1lTGludXhSZXBseRILCgNy" +
          "ZXQYASABKAgiNgomQ2hlY2tQcm9qZWN0U2V0dGluZ3NDaGFuZ2VkU3RyZWFt" +
          "UmVwbHkSDAoEZmlsZRgBIAEoDCIjChFHZXRFbWFpbExpc3RSZXBseRIOCgZl" +
          "bWFpbHMYASADKAkiQgoVR2V0RW1haWxTZXR0aW5nc1JlcGx5EikKBWVtYWls" +
          "GAEgASgLMhouaGVscGVycy5FbWFpbFNldHRpbmdQcm90byIhChBDcmVhdGVF" +
          "bWFpbFJlcGx5Eg0KBWVycm9yGAEgASgFIiEKEERlbGV0ZUVtYWlsUmVwbHkS" +
          "DQoFZXJyb3IYASABKAUiKQoUR2V0V2hhdHNBcHBMaXN0UmVwbHkSEQoJd2hh" +
          "dHNBcHBzGAEgAygJIksKGEdldFdoYXRzQXBwU2V0dGluZ3NSZXBseRIvCgh3" +
          "aGF0c0FwcBgBIAEoCzIdLmhlbHBlcnMuV2hhdHNBcHBTZXR0aW5nUHJvdG8i" +
          "JAoTQ3JlYXRlV2hhdHNBcHBSZXBseRINCgVlcnJvchgBIAEoBSIkChNEZWxl" +
          "dGVXaGF0c0FwcFJlcGx5Eg0KBWVycm9yGAEgASgFIicKFlNhdmVSZXRlbnRp" +
          "dmVGaWxlUmVwbHkSDQoFc2F2ZWQYASABKAgijgEKEUVtYWlsU2V0dGluZ1By" +
          "b3RvEg0KBWFsaWFzGAEgASgJEg0KBWVtYWlsGAIgASgJEhAKCHVzZXJuYW1l" +
          "GAMgASgJEhAKCHBhc3N3b3JkGAQgASgJEhMKC2Rpc3BsYXlOYW1lGAUgASgJ" +
          "EhAKCHNtdHBIb3N0GAYgASgJEhAKCHNtdHBQb3J0GAcgASgJIlQKFFdoYXRz" +
          "QXBwU2V0dGluZ1Byb3RvEg0KBWFsaWFzGAEgASgJEhMKC3Bob25lTnVtYmVy" +
          "GAIgASgJEhgKEHR3aWxpb0FjY291bnRTSUQYAyABKAkynQ8KB0hlbHBlcnMS" +
          "YAoUSGFzUnVudGltZUNvbm5lY3Rpb24SJC5oZWxwZXJzLkhhc1J1bnRpbWVD" +
          "b25uZWN0aW9uUmVxdWVzdBoiLmhlbHBlcnMuSGFzUnVudGltZUNvbm5lY3Rp" +
          "b25SZXBseRJOCg5HZXRJbnN0YWxsUGF0aBIeLmhlbHBlcnMuR2V0SW5zdGFs" +
          "bFBhdGhSZXF1ZXN0GhwuaGVscGVycy5HZXRJbnN0YWxsUGF0aFJlcGx5EkIK" +
          "CkdldEFwcFBhdGgSGi5oZWxwZXJzLkdldEFwcFBhdGhSZXF1ZXN0GhguaGVs" +
          "cGVycy5HZXRBcHBQYXRoUmVwbHkSTgoOR2V0UHJvamVjdFBhdGgSHi5oZWxw" +
          "ZXJzLkdldFByb2plY3RQYXRoUmVxdWVzdBocLmhlbHBlcnMuR2V0UHJvamVj" +
          "dFBhdGhSZXBseRJOCg5HZXRQcm9qZWN0RmlsZRIeLmhlbHBlcnMuR2V0UHJv" +
          "amVjdEZpbGVSZXF1ZXN0GhwuaGVscGVycy5HZXRQcm9qZWN0RmlsZVJlcGx5" +
          "EmAKFEdldFN0YXJ0dXBTY3JlZW5OYW1lEiQuaGVscGVycy5HZXRTdGFydHVw" +
          "U2NyZWVuTmFtZVJlcXVlc3QaIi5oZWxwZXJzLkdldFN0YXJ0dXBTY3JlZW5O" +
          "YW1lUmVwbHkSVwoRR2V0UlRUaW1lWm9uZUluZm8SIS5oZWxwZXJzLkdldFJU" +
          "VGltZVpvbmVJbmZvUmVxdWVzdBofLmhlbHBlcnMuR2V0UlRUaW1lWm9uZUlu" +
          "Zm9SZXBseRJXChFHZXRSZWR1bmRhbmN5SW5mbxIhLmhlbHBlcnMuR2V0UmVk" +
          "dW5kYW5jeUluZm9SZXF1ZXN0Gh8uaGVscGVycy5HZXRSZWR1bmRhbmN5SW5m" +
          "b1JlcGx5EmYKFkdldExpY2Vuc2VTZXJpYWxOdW1iZXISJi5oZWxwZXJzLkdl" +
          "dExpY2Vuc2VTZXJpYWxOdW1iZXJSZXF1ZXN0GiQuaGVscGVycy5HZXRMaWNl" +
          "bnNlU2VyaWFsTnVtYmVyUmVwbHkSdQobR2V0UnVudGltZU9wZXJhdGlvbmFs" +
          "U3lzdGVtEisuaGVscGVycy5HZXRSdW50aW1lT3BlcmF0aW9uYWxTeXN0ZW1S" +
          "ZXF1ZXN0GikuaGVscGVycy5HZXRSdW50aW1lT3BlcmF0aW9uYWxTeXN0ZW1S" +
          "ZXBseRJUChBJc1J1bnRpbWVXaW5kb3dzEiAuaGVscGVycy5Jc1J1bnRpbWVX" +
          "aW5kb3dzUmVxdWVzdBoeLmhlbHBlcnMuSXNSdW50aW1lV2luZG93c1JlcGx5" +
          "Ek4KDklzUnVudGltZUxpbnV4Eh4uaGVscGVycy5Jc1J1bnRpbWVMaW51eFJl" +
          "cXVlc3QaHC5oZWxwZXJzLklzUnVudGltZUxpbnV4UmVwbHkSVwoRU2F2ZVJl" +
          "dGVudGl2ZUZpbGUSIS5oZWxwZXJzLlNhdmVSZXRlbnRpdmVGaWxlUmVxdWVz" +
          "dBofLmhlbHBlcnMuU2F2ZVJldGVudGl2ZUZpbGVSZXBseRKJAQohQ2hlY2tQ" +
          "cm9qZWN0U2V0dGluZ3NDaGFuZ2VkU3RyZWFtEjEuaGVscGVycy5DaGVja1By" +
          "b2plY3RTZXR0aW5nc0NoYW5nZWRTdHJlYW1SZXF1ZXN0Gi8uaGVscGVycy5D" +
          "aGVja1Byb2plY3RTZXR0aW5nc0NoYW5nZWRTdHJlYW1SZXBseTABEkgKDEdl" +
          "dEVtYWlsTGlzdBIcLmhlbHBlcnMuR2V0RW1haWxMaXN0UmVxdWVzdBoaLmhl" +
          "bHBlcnMuR2V0RW1haWxMaXN0UmVwbHkSVAoQR2V0RW1haWxTZXR0aW5ncxIg" +
          "LmhlbHBlcnMuR2V0RW1haWxTZXR0aW5nc1JlcXVlc3QaHi5oZWxwZXJzLkdl" +
          "dEVtYWlsU2V0dGluZ3NSZXBseRJFCgtDcmVhdGVFbWFpbBIbLmhlbHBlcnMu" +
          "Q3JlYXRlRW1haWxSZXF1ZXN0GhkuaGVscGVycy5DcmVhdGVFbWFpbFJlcGx5" +
          "EkUKC0RlbGV0ZUVtYWlsEhsuaGVscGVycy5EZWxldGVFbWFpbFJlcXVlc3Qa" +
          "GS5oZWxwZXJzLkRlbGV0ZUVtYWlsUmVwbHkSUQoPR2V0V2hhdHNBcHBMaXN0" +
          "Eh8uaGVscGVycy5HZXRXaGF0c0FwcExpc3RSZXF1ZXN0Gh0uaGVscGVycy5H" +
          "ZXRXaGF0c0FwcExpc3RSZXBseRJdChNHZXRXaGF0c0FwcFNldHRpbmdzEiMu" +
          "aGVscGVycy5HZXRXaGF0c0FwcFNldHRpbmdzUmVxdWVzdBohLmhlbHBlcnMu" +
          "R2V0V2hhdHNBcHBTZXR0aW5nc1JlcGx5Ek4KDkNyZWF0ZVdoYXRzQXBwEh4u" +
          "aGVscGVycy5DcmVhdGVXaGF0c0FwcFJlcXVlc3QaHC5oZWxwZXJzLkNyZWF0" +
          "ZVdoYXRzQXBwUmVwbHkSTgoORGVsZXRlV2hhdHNBcHASHi5oZWxwZXJzLkRl" +
          "bGV0ZVdoYXRzQXBwUmVxdWVzdBocLmhlbHBlcnMuRGVsZXRlV2hhdHNBcHBS" +
          "ZXBseUITqgIQR3JwY1Byb3RvLlByb3Rvc2IGcHJvdG8z"),
          new pbr::FileDescriptor[] { },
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
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest), global::GrpcProto.Protos.CheckProjectSettingsChangedStreamRequest.Parser, new[] { "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailListRequest), global::GrpcProto.Protos.GetEmailListRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailSettingsRequest), global::GrpcProto.Protos.GetEmailSettingsRequest.Parser, new[] { "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateEmailRequest), global::GrpcProto.Protos.CreateEmailRequest.Parser, new[] { "Alias", "Properties" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null }),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteEmailRequest), global::GrpcProto.Protos.DeleteEmailRequest.Parser, new[] { "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppListRequest), global::GrpcProto.Protos.GetWhatsAppListRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppSettingsRequest), global::GrpcProto.Protos.GetWhatsAppSettingsRequest.Parser, new[] { "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateWhatsAppRequest), global::GrpcProto.Protos.CreateWhatsAppRequest.Parser, new[] { "Alias", "Properties" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null }),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteWhatsAppRequest), global::GrpcProto.Protos.DeleteWhatsAppRequest.Parser, new[] { "Alias" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveRetentiveFileRequest), global::GrpcProto.Protos.SaveRetentiveFileRequest.Parser, new[] { "CheckRetentive", "CheckTimedAlarm" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.HasRuntimeConnectionReply), global::GrpcProto.Protos.HasRuntimeConnectionReply.Parser, new[] { "HasConnection" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetInstallPathReply), global::GrpcProto.Protos.GetInstallPathReply.Parser, new[] { "InstallPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAppPathReply), global::GrpcProto.Protos.GetAppPathReply.Parser, new[] { "AppPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetProjectPathReply), global::GrpcProto.Protos.GetProjectPathReply.Parser, new[] { "ProjectPath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetProjectFileReply), global::GrpcProto.Protos.GetProjectFileReply.Parser, new[] { "ProjectFile" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetStartupScreenNameReply), global::GrpcProto.Protos.GetStartupScreenNameReply.Parser, new[] { "StartupScreenName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRTTimeZoneInfoReply), global::GrpcProto.Protos.GetRTTimeZoneInfoReply.Parser, new[] { "RTTimeZoneInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRedundancyInfoReply), global::GrpcProto.Protos.GetRedundancyInfoReply.Parser, new[] { "RedundancyInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetLicenseSerialNumberReply), global::GrpcProto.Protos.GetLicenseSerialNumberReply.Parser, new[] { "SerialNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRuntimeOperationalSystemReply), global::GrpcProto.Protos.GetRuntimeOperationalSystemReply.Parser, new[] { "SoName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.IsRuntimeWindowsReply), global::GrpcProto.Protos.IsRuntimeWindowsReply.Parser, new[] { "Ret" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.IsRuntimeLinuxReply), global::GrpcProto.Protos.IsRuntimeLinuxReply.Parser, new[] { "Ret" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply), global::GrpcProto.Protos.CheckProjectSettingsChangedStreamReply.Parser, new[] { "File" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailListReply), global::GrpcProto.Protos.GetEmailListReply.Parser, new[] { "Emails" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetEmailSettingsReply), global::GrpcProto.Protos.GetEmailSettingsReply.Parser, new[] { "Email" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateEmailReply), global::GrpcProto.Protos.CreateEmailReply.Parser, new[] { "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteEmailReply), global::GrpcProto.Protos.DeleteEmailReply.Parser, new[] { "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppListReply), global::GrpcProto.Protos.GetWhatsAppListReply.Parser, new[] { "WhatsApps" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetWhatsAppSettingsReply), global::GrpcProto.Protos.GetWhatsAppSettingsReply.Parser, new[] { "WhatsApp" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateWhatsAppReply), global::GrpcProto.Protos.CreateWhatsAppReply.Parser, new[] { "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteWhatsAppReply), global::GrpcProto.Protos.DeleteWhatsAppReply.Parser, new[] { "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveRetentiveFileReply), global::GrpcProto.Protos.SaveRetentiveFileReply.Parser, new[] { "Saved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.EmailSettingProto), global::GrpcProto.Protos.EmailSettingProto.Parser, new[] { "Alias", "Email", "Username", "Password", "DisplayName", "SmtpHost", "SmtpPort" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.WhatsAppSettingProto), global::GrpcProto.Protos.WhatsAppSettingProto.Parser, new[] { "Alias", "PhoneNumber", "TwilioAccountSID" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
