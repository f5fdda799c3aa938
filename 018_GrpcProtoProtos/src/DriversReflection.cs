/*
 * Builds and holds the protobuf reflection descriptor for Protos/drivers.proto, which describes
 * the driver, tag, trigger, header and tag-integration request and reply messages used by the
 * GrpcProto.Protos types. The static constructor joins an embedded base64 block and decodes it
 * into serialized descriptor bytes. It then passes those bytes to
 * FileDescriptor.FromGeneratedCode, together with the wrappers descriptor they depend on and a
 * table that binds each CLR message class to its parser and property names. The finished
 * descriptor is kept in one private static field and read through the Descriptor property. Because
 * the CLR runs a static constructor once, before any static member is first used, callers need no
 * setup call and no particular call order.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/drivers.proto</summary>
  public static partial class DriversReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/drivers.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Any read of this property runs the static constructor first, so a caller never sees the
      // field before it is assigned. If that constructor throws, every later read throws
      // TypeInitializationException instead of returning null. A failed setup is not retried.
      get { return descriptor; }
    }
    /// <summary>
    /// Within this part of the class, this field is assigned only once, at the end of the static
    /// constructor, and is not changed after that. Code that needs the descriptor should read it
    /// through the Descriptor property rather than this field, so that the static constructor is
    /// sure to run first.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this constructor at most once per application domain and blocks other threads
    /// until it finishes, so concurrent first reads of Descriptor all get the same instance. Its
    /// steps depend on each other. The bytes must be decoded before the descriptor is built.
    /// WrappersReflection.Descriptor is read while the arguments to FromGeneratedCode are prepared,
    /// which runs that class's own setup before this file's descriptor is linked to it.
    /// </summary>
    static DriversReflection() {
      // string.Concat joins the pieces with no separator, so where the long literal is split has
      // no effect on the decoded bytes. A malformed base64 character or bad padding makes
      // FromBase64String throw FormatException, which then surfaces as
      // TypeInitializationException. The decoded bytes and the type table passed to
      // FromGeneratedCode below describe the same messages, so changing one without the other
      // breaks the link between descriptor messages and CLR classes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvZHJpdmVycy5wcm90bxIHZHJpdmVycxoeZ29vZ2xlL3Byb3Rv",
            "YnVmL3dyYXBwZXJzLnByb3RvInUKE0NyZWF0ZURyaXZlclJlcXVlc3QSEwoL",
            "Y2hhbm5lbE5hbWUYASABKAkSDwoHZG9jTmFtZRgCIAEoCRIMCgR0eXBlGAMg",
            "ASgJEioKBmNvbmZpZxgEIAMoCzIaLmRyaXZlcnMuQ29uZmlndXJhdGlvbkl0",
            "ZW0iNAoTRGVsZXRlRHJpdmVyUmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEgwK",
            "BHR5cGUYAiABKAkiewoXQXBwZW5kVGFnc0RyaXZlclJlcXVlc3QSDwoHZG9j",
            "TmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJEi4KBmNvbmZpZxgDIAMoCzIeLmRy",
            "aXZlcnMuQXBwZW5kVGFnc0RyaXZlclByb3RvEhEKCW92ZXJ3cml0ZRgEIAEo",
            "CCJGChdSZW1vdmVUYWdzRHJpdmVyUmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJ",
            "EgwKBHR5cGUYAiABKAkSDAoEdGFncxgDIAMoCSJVChdTZXRUcmlnZ2VyT25S",
            "ZWFkUmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEgwKBHR5cGUYAiABKAkSDgoG",
            "ZW5hYmxlGAMgASgIEgsKA3RhZxgEIAEoCSJaChtTZXRSZWZyZXNoVGltZU9u",
            "UmVhZFJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJEg4K",
            "BmVuYWJsZRgDIAEoCBIMCgR0aW1lGAQgASgFIlYKGFNldFRyaWdnZXJPbldy",
            "aXRlUmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEgwKBHR5cGUYAiABKAkSDgoG",
            "ZW5hYmxlGAMgASgIEgsKA3RhZxgEIAEoCSJMChtTZXRUYWdDaGFuZ2VkT25X",
            "cml0ZVJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJEg4K",
            "BmVuYWJsZRgDIAEoCCI3ChZHZXREcml2ZXJIZWFkZXJSZXF1ZXN0Eg8KB2Rv",
            "Y05hbWUYASABKAkSDAoEdHlwZRgCIAEoCSI5ChhHZXREcml2ZXJUYWdzTGlz",
            "dFJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0eXBlGAIgASgJImMKF1Nl",
            "dERyaXZlckhlYWRlcnNSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSDAoEdHlw",
            "ZRgCIAEoCRIpCgVpbmZvcxgDIAMoCzIaLmRyaXZlcnMuQ29uZmlndXJhdGlv",
            "bkl0ZW0iRQokR2V0T3BjVWFUYWdJbnRlZ3JhdGlvbkNvbnRleHRSZXF1ZXN0",
            "Eg8KB2RvY05hbWUYASABKAkSDAoEdHlwZRgCIAEoCSKOAgoVVGFnSW50ZWdy",
            "YXRpb25SZXF1ZXN0EhMKC3RhZ0RvY3VtZW50GAEgASgJEioKBWl0ZW1zGAIg",
            "AygLMhsuZHJpdmVycy5UYWdJbnRlZ3JhdGlvbkl0ZW0SEgoKZHJpdmVyUGF0",
            "aBgDIAEoCRISCgpkcml2ZXJOYW1lGAQgASgJEhIKCmRyaXZlclR5cGUYBSAB",
            "KAkSMAoLcGFyZW50SXRlbXMYBiADKAsyGy5kcml2ZXJzLlRhZ0ludGVncmF0",
            "aW9uSXRlbRJGChNkYXRhVHlwZURlZmluaXRpb25zGAcgAygLMikuZHJpdmVy",
            "cy5UYWdJbnRlZ3JhdGlvbkRhdGFUeXBlRGVmaW5pdGlvbiKjAgoaT3BjVWFU",
            "YWdJbnRlZ3JhdGlvblJlcXVlc3QSEwoLdGFnRG9jdW1lbnQYASABKAkSLwoF",
            "aXRlbXMYAiADKAsyIC5kcml2ZXJzLlRhZ0ludGVncmF0aW9uT3BjVWFJdGVt",
            "EhQKDGRvY3VtZW50UGF0aBgDIAEoCRIUCgxkb2N1bWVudE5hbWUYBCABKAkS",
            "FAoMZG9jdW1lbnRUeXBlGAUgASgJEjUKC3BhcmVudEl0ZW1zGAYgAygLMiAu",
            "ZHJpdmVycy5UYWdJbnRlZ3JhdGlvbk9wY1VhSXRlbRJGChNkYXRhVHlwZURl",
            "ZmluaXRpb25zGAcgAygLMikuZHJpdmVycy5UYWdJbnRlZ3JhdGlvbkRhdGFU",
            "eXBlRGVmaW5pdGlvbiInChFDcmVhdGVEcml2ZXJSZXBseRISCgpoYXNDcmVh",
            "dGVkGAEgASgIIicKEURlbGV0ZURyaXZlclJlcGx5EhIKCmhhc0RlbGV0ZWQY",
            "ASABKAgiLAoVQXBwZW5kVGFnc0RyaXZlclJlcGx5EhMKC2hhc0FwcGVuZGVk",
            "GAEgASgIIisKFVJlbW92ZVRhZ3NEcml2ZXJSZXBseRISCgpoYXNSZW1vdmVk",
            "GAEgASgIIioKFVNldFRyaWdnZXJPblJlYWRSZXBseRIRCgloYXNTZXR0ZWQY",
            "ASABKAgiLgoZU2V0UmVmcmVzaFRpbWVPblJlYWRSZXBseRIRCgloYXNTZXR0",
            "ZWQYASABKAgiKwoWU2V0VHJpZ2dlck9uV3JpdGVSZXBseRIRCgloYXNTZXR0",
            "ZWQYASABKAgiLgoZU2V0VGFnQ2hhbmdlZE9uV3JpdGVSZXBseRIRCgloYXNT",
            "ZXR0ZWQYASABKAgiJgoUR2V0RHJpdmVySGVhZGVyUmVwbHkSDgoGaGVhZGVy",
            "GAEgAygJIiYKFkdldERyaXZlclRhZ3NMaXN0UmVwbHkSDAoEdGFncxgBIAMo",
            "CSInChVTZXREcml2ZXJIZWFkZXJzUmVwbHkSDgoGc3RhdHVzGAEgASgFIvoB",
            "CiJHZXRPcGNVYVRhZ0ludGVncmF0aW9uQ29udGV4dFJlcGx5Eg4KBnN0YXR1",
            "cxgBIAEoBRIUCgxkb2N1bWVudE5hbWUYAiABKAkSFQoNZG9jdW1lbnRHcm91",
            "cBgDIAEoCRIOCgZ0YXJnZXQYBCABKAkSDAoEcG9ydBgFIAEoBRISCgpzZXJ2",
            "ZXJOYW1lGAYgASgJEhMKC2lzQW5vbnltb3VzGAcgASgIEhAKCHVzZXJuYW1l",
            "GAggASgJEhAKCHBhc3N3b3JkGAkgASgJEhQKDHNlY3VyaXR5TW9kZRgKIAEo",
            "CRIWCg5zZWN1cml0eVBvbGljeRgLIAEoCSKOAQoTVGFnSW50ZWdyYXRpb25S",
            "ZXBseRIOCgZzdGF0dXMYASABKAUSEwoLY3JlYXRlZFRhZ3MYAiABKAUSGQoR",
            "Y3JlYXRlZFBhcmVudFRhZ3MYAyABKAUSHQoVdXBkYXRlZENvbW11bmljYXRp",
            "b25zGAQgASgFEhgKEGNyZWF0ZWREYXRhVHlwZXMYBSABKAUiVAoVQXBwZW5k",
            "VGFnc0RyaXZlclByb3RvEg8KB3RhZ05hbWUYASABKAkSKgoGY29uZmlnGAIg",
            "AygLMhouZHJpdmVycy5Db25maWd1cmF0aW9uSXRlbSIwChFDb25maWd1cmF0",
            "aW9uSXRlbRIMCgRuYW1lGAEgASgJEg0KBXZhbHVlGAIgASgJImUKElRhZ0lu",
            "dGVncmF0aW9uSXRlbRIPCgdUYWdOYW1lGAEgASgJEg8KB1RhZ1R5cGUYAiAB",
            "KAkSLQoEQ29tbRgDIAMoCzIfLmRyaXZlcnMuVGFnSW50ZWdyYXRpb25Db21t",
            "SXRlbSKcAQoXVGFnSW50ZWdyYXRpb25PcGNVYUl0ZW0SDwoHdGFnTmFtZRgB",
            "IAEoCRIPCgd0YWdUeXBlGAIgASgJEgwKBGl0ZW0YAyABKAkSFAoMdmFyaWFi",
            "bGVUeXBlGAQgASgJEgwKBHBhdGgYBSABKAkSLQoEY29tbRgGIAMoCzIfLmRy",
            "aXZlcnMuVGFnSW50ZWdyYXRpb25Db21tSXRlbSI0ChZUYWdJbnRlZ3JhdGlv",
            "bkNvbW1JdGVtEgsKA0tleRgBIAEoCRINCgVWYWx1ZRgCIAEoCSLvAQogVGFn",
            "SW50ZWdyYXRpb25EYXRhVHlwZURlZmluaXRpb24SDAoEbmFtZRgBIAEoCRIa",
            "ChJzb3VyY2VEYXRhVHlwZU5hbWUYAiABKAkSNgoHbWVtYmVycxgDIAMoCzIl",
            "LmRyaXZlcnMuVGFnSW50ZWdyYXRpb25EYXRhVHlwZU1lbWJlchIXCg9yZXBs",
            "YWNlRXhpc3RpbmcYBCABKAgSLgoJYnl0ZV9zaXplGAUgASgLMhsuZ29vZ2xl",
            "LnByb3RvYnVmLkludDMyVmFsdWUSIAoYcmVwbGFjZV9zdHJ1Y3R1cmVfbGF5",
            "b3V0GAYgASgIIowDChxUYWdJbnRlZ3JhdGlvbkRhdGFUeXBlTWVtYmVyEgwK",
            "BG5hbWUYASABKAkSDAoEdHlwZRgCIAEoCRIPCgdwbGNUeXBlGAMgASgJEhEK",
            "CWRpbWVuc2lvbhgEIAEoBRINCgVzaXplMRgFIAEoBRINCgVzaXplMhgGIAEo",
            "BRINCgVzaXplMxgHIAEoBRITCgtsb3dlckJvdW5kMRgIIAEoBRITCgtsb3dl",
            "ckJvdW5kMhgJIAEoBRITCgtsb3dlckJvdW5kMxgKIAEoBRI9CgpkZWZpbml0",
            "aW9uGAsgASgLMikuZHJpdmVycy5UYWdJbnRlZ3JhdGlvbkRhdGFUeXBlRGVm",
            "aW5pdGlvbhIwCgtieXRlX29mZnNldBgMIAEoCzIbLmdvb2dsZS5wcm90b2J1",
            "Zi5JbnQzMlZhbHVlEjYKEWVsZW1lbnRfYnl0ZV9zaXplGA0gASgLMhsuZ29v",
            "Z2xlLnByb3RvYnVmLkludDMyVmFsdWUSFwoPc3RyaW5nX2VuY29kaW5nGA4g",
            "ASgJMuUJCgdEcml2ZXJzEkgKDENyZWF0ZURyaXZlchIcLmRyaXZlcnMuQ3Jl",
            "YXRlRHJpdmVyUmVxdWVzdBoaLmRyaXZlcnMuQ3JlYXRlRHJpdmVyUmVwbHkS",
            "SAoMRGVsZXRlRHJpdmVyEhwuZHJpdmVycy5EZWxldGVEcml2ZXJSZXF1ZXN0",
            "GhouZHJpdmVycy5EZWxldGVEcml2ZXJSZXBseRJUChBBcHBlbmRUYWdzRHJp",
            "dmVyEiAuZHJpdmVycy5BcHBlbmRUYWdzRHJpdmVyUmVxdWVzdBoeLmRyaXZl",
            "cnMuQXBwZW5kVGFnc0RyaXZlclJlcGx5ElQKEFJlbW92ZVRhZ3NEcml2ZXIS",
            "IC5kcml2ZXJzLlJlbW92ZVRhZ3NEcml2ZXJSZXF1ZXN0Gh4uZHJpdmVycy5S",
            "ZW1vdmVUYWdzRHJpdmVyUmVwbHkSVAoQU2V0VHJpZ2dlck9uUmVhZBIgLmRy",
            "aXZlcnMuU2V0VHJpZ2dlck9uUmVhZFJlcXVlc3QaHi5kcml2ZXJzLlNldFRy",
            "aWdnZXJPblJlYWRSZXBseRJgChRTZXRSZWZyZXNoVGltZU9uUmVhZBIkLmRy",
            "aXZlcnMuU2V0UmVmcmVzaFRpbWVPblJlYWRSZXF1ZXN0GiIuZHJpdmVycy5T",
            "ZXRSZWZyZXNoVGltZU9uUmVhZFJlcGx5ElcKEVNldFRyaWdnZXJPbldyaXRl",
            "EiEuZHJpdmVycy5TZXRUcmlnZ2VyT25Xcml0ZVJlcXVlc3QaHy5kcml2ZXJz",
            "LlNldFRyaWdnZXJPbldyaXRlUmVwbHkSYAoUU2V0VGFnQ2hhbmdlZE9uV3Jp",
            "dGUSJC5kcml2ZXJzLlNldFRhZ0NoYW5nZWRPbldyaXRlUmVxdWVzdBoiLmRy",
            "aXZlcnMuU2V0VGFnQ2hhbmdlZE9uV3JpdGVSZXBseRJRCg9HZXREcml2ZXJI",
            "ZWFkZXISHy5kcml2ZXJzLkdldERyaXZlckhlYWRlclJlcXVlc3QaHS5kcml2",
            "ZXJzLkdldERyaXZlckhlYWRlclJlcGx5ElcKEUdldERyaXZlclRhZ3NMaXN0",
            "EiEuZHJpdmVycy5HZXREcml2ZXJUYWdzTGlzdFJlcXVlc3QaHy5kcml2ZXJz",
            "LkdldERyaXZlclRhZ3NMaXN0UmVwbHkSVAoQU2V0RHJpdmVySGVhZGVycxIg",
            "LmRyaXZlcnMuU2V0RHJpdmVySGVhZGVyc1JlcXVlc3QaHi5kcml2ZXJzLlNl",
            "dERyaXZlckhlYWRlcnNSZXBseRJ7Ch1HZXRPcGNVYVRhZ0ludGVncmF0aW9u",
            "Q29udGV4dBItLmRyaXZlcnMuR2V0T3BjVWFUYWdJbnRlZ3JhdGlvbkNvbnRl",
            "eHRSZXF1ZXN0GisuZHJpdmVycy5HZXRPcGNVYVRhZ0ludGVncmF0aW9uQ29u",
            "dGV4dFJlcGx5Ek4KDlRhZ0ludGVncmF0aW9uEh4uZHJpdmVycy5UYWdJbnRl",
            "Z3JhdGlvblJlcXVlc3QaHC5kcml2ZXJzLlRhZ0ludGVncmF0aW9uUmVwbHkS",
            "WAoTT3BjVWFUYWdJbnRlZ3JhdGlvbhIjLmRyaXZlcnMuT3BjVWFUYWdJbnRl",
            "Z3JhdGlvblJlcXVlc3QaHC5kcml2ZXJzLlRhZ0ludGVncmF0aW9uUmVwbHlC",
            "E6oCEEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes into a file descriptor, links it against the listed
      // dependency descriptors, and pairs each message in the file, in declaration order, with the
      // entry at the same position in the table. Inside an entry, the property names are matched
      // to the message's fields in order. For example, CreateDriverRequest lists ChannelName,
      // DocName, Type and Config, so those four fields map to those four properties in turn. If
      // two names are swapped, reflection reads and writes the wrong property. The top-level nulls
      // mean the file declares no enums and no extensions. The four nulls in each entry mean that
      // message has no oneofs, nested enums, extensions or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDriverRequest), global::GrpcProto.Protos.CreateDriverRequest.Parser, new[]{ "ChannelName", "DocName", "Type", "Config" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteDriverRequest), global::GrpcProto.Protos.DeleteDriverRequest.Parser, new[]{ "DocName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsDriverRequest), global::GrpcProto.Protos.AppendTagsDriverRequest.Parser, new[]{ "DocName", "Type", "Config", "Overwrite" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsDriverRequest), global::GrpcProto.Protos.RemoveTagsDriverRequest.Parser, new[]{ "DocName", "Type", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnReadRequest), global::GrpcProto.Protos.SetTriggerOnReadRequest.Parser, new[]{ "DocName", "Type", "Enable", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetRefreshTimeOnReadRequest), global::GrpcProto.Protos.SetRefreshTimeOnReadRequest.Parser, new[]{ "DocName", "Type", "Enable", "Time" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnWriteRequest), global::GrpcProto.Protos.SetTriggerOnWriteRequest.Parser, new[]{ "DocName", "Type", "Enable", "Tag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTagChangedOnWriteRequest), global::GrpcProto.Protos.SetTagChangedOnWriteRequest.Parser, new[]{ "DocName", "Type", "Enable" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverHeaderRequest), global::GrpcProto.Protos.GetDriverHeaderRequest.Parser, new[]{ "DocName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverTagsListRequest), global::GrpcProto.Protos.GetDriverTagsListRequest.Parser, new[]{ "DocName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetDriverHeadersRequest), global::GrpcProto.Protos.SetDriverHeadersRequest.Parser, new[]{ "DocName", "Type", "Infos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest), global::GrpcProto.Protos.GetOpcUaTagIntegrationContextRequest.Parser, new[]{ "DocName", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationRequest), global::GrpcProto.Protos.TagIntegrationRequest.Parser, new[]{ "TagDocument", "Items", "DriverPath", "DriverName", "DriverType", "ParentItems", "DataTypeDefinitions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.OpcUaTagIntegrationRequest), global::GrpcProto.Protos.OpcUaTagIntegrationRequest.Parser, new[]{ "TagDocument", "Items", "DocumentPath", "DocumentName", "DocumentType", "ParentItems", "DataTypeDefinitions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDriverReply), global::GrpcProto.Protos.CreateDriverReply.Parser, new[]{ "HasCreated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DeleteDriverReply), global::GrpcProto.Protos.DeleteDriverReply.Parser, new[]{ "HasDeleted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsDriverReply), global::GrpcProto.Protos.AppendTagsDriverReply.Parser, new[]{ "HasAppended" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsDriverReply), global::GrpcProto.Protos.RemoveTagsDriverReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnReadReply), global::GrpcProto.Protos.SetTriggerOnReadReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetRefreshTimeOnReadReply), global::GrpcProto.Protos.SetRefreshTimeOnReadReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTriggerOnWriteReply), global::GrpcProto.Protos.SetTriggerOnWriteReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetTagChangedOnWriteReply), global::GrpcProto.Protos.SetTagChangedOnWriteReply.Parser, new[]{ "HasSetted" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverHeaderReply), global::GrpcProto.Protos.GetDriverHeaderReply.Parser, new[]{ "Header" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetDriverTagsListReply), global::GrpcProto.Protos.GetDriverTagsListReply.Parser, new[]{ "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetDriverHeadersReply), global::GrpcProto.Protos.SetDriverHeadersReply.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply), global::GrpcProto.Protos.GetOpcUaTagIntegrationContextReply.Parser, new[]{ "Status", "DocumentName", "DocumentGroup", "Target", "Port", "ServerName", "IsAnonymous", "Username", "Password", "SecurityMode", "SecurityPolicy" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationReply), global::GrpcProto.Protos.TagIntegrationReply.Parser, new[]{ "Status", "CreatedTags", "CreatedParentTags", "UpdatedCommunications", "CreatedDataTypes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsDriverProto), global::GrpcProto.Protos.AppendTagsDriverProto.Parser, new[]{ "TagName", "Config" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ConfigurationItem), global::GrpcProto.Protos.ConfigurationItem.Parser, new[]{ "Name", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationItem), global::GrpcProto.Protos.TagIntegrationItem.Parser, new[]{ "TagName", "TagType", "Comm" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationOpcUaItem), global::GrpcProto.Protos.TagIntegrationOpcUaItem.Parser, new[]{ "TagName", "TagType", "Item", "VariableType", "Path", "Comm" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationCommItem), global::GrpcProto.Protos.TagIntegrationCommItem.Parser, new[]{ "Key", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationDataTypeDefinition), global::GrpcProto.Protos.TagIntegrationDataTypeDefinition.Parser, new[]{ "Name", "SourceDataTypeName", "Members", "ReplaceExisting", "ByteSize", "ReplaceStructureLayout" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TagIntegrationDataTypeMember), global::GrpcProto.Protos.TagIntegrationDataTypeMember.Parser, new[]{ "Name", "Type", "PlcType", "Dimension", "Size1", "Size2", "Size3", "LowerBound1", "LowerBound2", "LowerBound3", "Definition", "ByteOffset", "ElementByteSize", "StringEncoding" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
