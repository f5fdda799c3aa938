/*
 * Builds the protobuf file descriptor for the services schema once, from embedded serialized
 * bytes, and exposes it through Descriptor, linking the RunServiceRequest and RunServiceReply
 * classes to their message definitions for reflection.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/services.proto</summary>
  public static partial class ServicesReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/services.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before this first read, so the field is already assigned when
      // it is returned.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ServicesReflection() {
      // The concatenated pieces form one Base64 text; decoding it yields the serialized descriptor
      // bytes, and the split only keeps source lines short.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVQcm90b3Mvc2VydmljZXMucHJvdG8SCHNlcnZpY2VzIikKEVJ1blNlcnZp",
            "Y2VSZXF1ZXN0EhQKDHNTZXJ2aWNlTmFtZRgBIAEoCSIRCg9SdW5TZXJ2aWNl",
            "UmVwbHkyUAoIU2VydmljZXMSRAoKUnVuU2VydmljZRIbLnNlcnZpY2VzLlJ1",
            "blNlcnZpY2VSZXF1ZXN0Ghkuc2VydmljZXMuUnVuU2VydmljZVJlcGx5QhOq",
            "AhBHcnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="));
      // No dependency descriptors are passed; the nested type infos follow the message order in
      // the descriptor, with the request exposing one property, SServiceName, and the reply none.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunServiceRequest), global::GrpcProto.Protos.RunServiceRequest.Parser, new[]{ "SServiceName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunServiceReply), global::GrpcProto.Protos.RunServiceReply.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
