/*
 * Decodes an embedded base64 descriptor once, in the static constructor, binds it to the
 * RunServiceRequest and RunServiceReply classes, and exposes the result read-only through
 * Descriptor for protobuf reflection.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = Google.Protobuf;
using pbc = Google.Protobuf.Collections;
using pbr = Google.Protobuf.Reflection;
using scg = System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
namespace GrpcProto.Protos {

  public static class ServicesReflection {

    #region Descriptor

    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor => descriptor;

    static ServicesReflection()
    {
      // If the string is malformed, FromBase64String throws FormatException, which reaches callers
      // as TypeInitializationException on first use of the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(string.Concat(
          "ChVQcm90b3Mvc2VydmljZXMucHJvdG8SCHNlcnZpY2VzIikKEVJ1blNlcnZp",
          "Y2VSZXF1ZXN0EhQKDHNTZXJ2aWNlTmFtZRgBIAEoCSIRCg9SdW5TZXJ2aWNl",
          "UmVwbHkyUAoIU2VydmljZXMSRAoKUnVuU2VydmljZRIbLnNlcnZpY2VzLlJ1",
          "blNlcnZpY2VSZXF1ZXN0Ghkuc2VydmljZXMuUnVuU2VydmljZVJlcGx5QhOq",
          "AhBHcnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="));
      // No dependency descriptors are passed, and the entries must follow the message order and
      // the field name SServiceName encoded above.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData, new pbr::FileDescriptor[0], new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[]
      {
        new pbr::GeneratedClrTypeInfo(typeof (global::GrpcProto.Protos.RunServiceRequest), global::GrpcProto.Protos.RunServiceRequest.Parser, new string[]
        {
          "SServiceName"
        }, null, null, null, null),
        new pbr::GeneratedClrTypeInfo(typeof (global::GrpcProto.Protos.RunServiceReply), global::GrpcProto.Protos.RunServiceReply.Parser, null, null, null, null, null)
      }));
    }
    #endregion
  }
}
#endregion Designer generated code

#pragma warning restore 1591, 0612, 3021, 8981
