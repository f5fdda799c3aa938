/*
 * Builds the protobuf file descriptor for the messages of Protos/target.proto once per process and
 * exposes it through a static property. The static constructor decodes an embedded base64
 * descriptor and passes it to FileDescriptor.FromGeneratedCode together with a table linking each
 * message to its CLR type, parser and property names. Descriptor simply returns the stored result,
 * because the runtime finishes the static constructor before any member is first used.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace RemoteToolsService.Protos {

  /// <summary>Holder for reflection information generated from Protos/target.proto</summary>
  public static class TargetReflection {

    /// <summary>File descriptor for Protos/target.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has already run, so every call returns the same descriptor
      // instance.
      get { return rawDescriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor rawDescriptor;

    /// <summary>
    /// The CLR runs this once, on the first access to the class, and blocks other threads until it
    /// finishes. If it throws, every later access raises TypeInitializationException.
    /// </summary>
    static TargetReflection() {
      // The chunks are joined into one base64 string and decoded into a serialized file
      // descriptor. A malformed string would throw FormatException at this point.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNQcm90b3MvdGFyZ2V0LnByb3RvEgZ0YXJnZXQiMQoOQ29ubmVjdFJlcXVl",
            "c3QSDAoEdXNlchgBIAEoCRIRCglwYXNzc3dvcmQYAiABKAkiEgoQSXNSdW5u",
            "aW5nUmVxdWVzdCIuCg5JbnN0YWxsUmVxdWVzdBIcChRpbmNsdWRlUHJlcmVx",
            "dWlzaXRlcxgBIAEoCCIQCg5HZXRMb2dzUmVxdWVzdCJbCgxDb25uZWN0UmVw",
            "bHkSDgoGc3RhdHVzGAEgASgIEg0KBWVycm9yGAIgASgJEhQKDHBsYXRmb3Jt",
            "SW5mbxgDIAEoCRIWCg5yZW1vdGVWZXJ0c2lvbhgEIAEoCSIgCg5Jc1J1bm5p",
            "bmdSZXBseRIOCgZzdGF0dXMYASABKAgiHgoMSW5zdGFsbFJlcGx5Eg4KBnN0",
            "YXR1cxgBIAEoBSJ5CgxHZXRMb2dzUmVwbHkSDgoGc3RhdHVzGAEgASgFEiwK",
            "BGxvZ3MYAiADKAsyHi50YXJnZXQuR2V0TG9nc1JlcGx5LkxvZ3NFbnRyeRor",
            "CglMb2dzRW50cnkSCwoDa2V5GAEgASgJEg0KBXZhbHVlGAIgASgMOgI4ATLy",
            "AQoGVGFyZ2V0EjcKB0Nvbm5lY3QSFi50YXJnZXQuQ29ubmVjdFJlcXVlc3Qa",
            "FC50YXJnZXQuQ29ubmVjdFJlcGx5Ej0KCUlzUnVubmluZxIYLnRhcmdldC5J",
            "c1J1bm5pbmdSZXF1ZXN0GhYudGFyZ2V0LklzUnVubmluZ1JlcGx5EjcKB0lu",
            "c3RhbGwSFi50YXJnZXQuSW5zdGFsbFJlcXVlc3QaFC50YXJnZXQuSW5zdGFs",
            "bFJlcGx5EjcKB0dldExvZ3MSFi50YXJnZXQuR2V0TG9nc1JlcXVlc3QaFC50",
            "YXJnZXQuR2V0TG9nc1JlcGx5QhyqAhlSZW1vdGVUb29sc1NlcnZpY2UuUHJv",
            "dG9zYgZwcm90bzM="));
      // The empty dependency array means this file imports no other descriptors. Entries are
      // matched to messages by position, so their order and each property-name list must follow
      // the descriptor's message and field order. The nested { null } under GetLogsReply stands
      // for the entry type of the Logs map, which has no CLR class of its own.
      rawDescriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.ConnectRequest), global::RemoteToolsService.Protos.ConnectRequest.Parser, new[]{ "User", "Passsword" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.IsRunningRequest), global::RemoteToolsService.Protos.IsRunningRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.InstallRequest), global::RemoteToolsService.Protos.InstallRequest.Parser, new[]{ "IncludePrerequisites" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetLogsRequest), global::RemoteToolsService.Protos.GetLogsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.ConnectReply), global::RemoteToolsService.Protos.ConnectReply.Parser, new[]{ "Status", "Error", "PlatformInfo", "RemoteVertsion" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.IsRunningReply), global::RemoteToolsService.Protos.IsRunningReply.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.InstallReply), global::RemoteToolsService.Protos.InstallReply.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetLogsReply), global::RemoteToolsService.Protos.GetLogsReply.Parser, new[]{ "Status", "Logs" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
  }
}

#pragma warning restore 1591, 0612, 3021, 8981
#endregion
