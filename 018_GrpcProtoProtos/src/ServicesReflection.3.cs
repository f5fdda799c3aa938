/*
 * Holds the protobuf file descriptor for Protos/services.proto. The descriptor is rebuilt once
 * from embedded serialized data and exposed through a read-only property. The static constructor
 * decodes that data, links it with no dependency files, and binds the described messages to their
 * CLR types and parsers.
 */
using Grpc.Core;
using grpc = global::Grpc.Core;
using g = global::Google.Protobuf.Collections;
using gio = Google.Protobuf.WellKnownTypes;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using sys = global::System;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/services.proto</summary>
  public static class ServicesReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/services.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this getter runs the static constructor first, so callers never see the field
      // before it is assigned.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ServicesReflection() {
      // The Base64 chunks are joined before decoding, so the split points carry no meaning; any
      // edit must keep the joined text valid Base64.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVQcm90b3Mvc2VydmljZXMucHJvdG8SCHNlcnZpY2VzIikKEVJ1blNlcnZp",
            "Y2VSZXF1ZXN0EhQKDHNTZXJ2aWNlTmFtZRgBIAEoCSIRCg9SdW5TZXJ2aWNl",
            "UmVwbHkyUAoIU2VydmljZXMSRAoKUnVuU2VydmljZRIbLnNlcnZpY2VzLlJ1",
            "blNlcnZpY2VSZXF1ZXN0Ghkuc2VydmljZXMuUnVuU2VydmljZVJlcGx5QhOq",
            "AhBHcnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="));
      // The nested type infos bind each described message to its CLR type and parser.
      // RunServiceRequest lists one reflected property, SServiceName, while RunServiceReply passes
      // null and so lists none.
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
