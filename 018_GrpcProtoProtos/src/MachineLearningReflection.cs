/*
 * Builds and holds the protobuf file descriptor for the machine-learning messages. A static
 * constructor decodes an embedded base64 descriptor and pairs it with six generated message
 * classes, their parsers and their property names. This lets reflection-based code map each
 * descriptor field to a CLR property. The descriptor is assigned only there, so any read of
 * Descriptor first runs that constructor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/machineLearning.proto</summary>
  public abstract class MachineLearningReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/machineLearning.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor, which the runtime runs before this
      // getter's first use.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only once, inside the static constructor below.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs at most once per application domain. If it throws, each later access to the class fails
    /// with TypeInitializationException.
    /// </summary>
    static MachineLearningReflection() {
      // The pieces are joined before decoding, and a malformed string would throw FormatException
      // here.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxQcm90b3MvbWFjaGluZUxlYXJuaW5nLnByb3RvEg9tYWNoaW5lTGVhcm5p",
            "bmciSwoKUnVuUmVxdWVzdBIWCg5wcmVkaWN0aW9uTmFtZRgBIAEoCRIOCgZp",
            "bnB1dHMYAiADKAkSFQoNdXNlSW5wdXRQYXJhbRgDIAEoCCImCgxUcmFpblJl",
            "cXVlc3QSFgoOcHJlZGljdGlvbk5hbWUYASABKAkiMAoWUmVzZXRQcmVkaWN0",
            "aW9uUmVxdWVzdBIWCg5wcmVkaWN0aW9uTmFtZRgBIAEoCSIbCghSdW5SZXBs",
            "eRIPCgdyZXN1bHRzGAEgAygJIgwKClRyYWluUmVwbHkiFgoUUmVzZXRQcmVk",
            "aWN0aW9uUmVwbHky+AEKD01hY2hpbmVMZWFybmluZxI9CgNSdW4SGy5tYWNo",
            "aW5lTGVhcm5pbmcuUnVuUmVxdWVzdBoZLm1hY2hpbmVMZWFybmluZy5SdW5S",
            "ZXBseRJDCgVUcmFpbhIdLm1hY2hpbmVMZWFybmluZy5UcmFpblJlcXVlc3Qa",
            "Gy5tYWNoaW5lTGVhcm5pbmcuVHJhaW5SZXBseRJhCg9SZXNldFByZWRpY3Rp",
            "b24SJy5tYWNoaW5lTGVhcm5pbmcuUmVzZXRQcmVkaWN0aW9uUmVxdWVzdBol",
            "Lm1hY2hpbmVMZWFybmluZy5SZXNldFByZWRpY3Rpb25SZXBseUITqgIQR3Jw",
            "Y1Byb3RvLlByb3Rvc2IGcHJvdG8z"));
      // The empty array means the descriptor imports no other files. The entries follow the
      // message order in the descriptor, and each name array follows field order. The two replies
      // pass null because they declare no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunRequest), global::GrpcProto.Protos.RunRequest.Parser, new[]{ "PredictionName", "Inputs", "UseInputParam" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TrainRequest), global::GrpcProto.Protos.TrainRequest.Parser, new[]{ "PredictionName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ResetPredictionRequest), global::GrpcProto.Protos.ResetPredictionRequest.Parser, new[]{ "PredictionName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RunReply), global::GrpcProto.Protos.RunReply.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.TrainReply), global::GrpcProto.Protos.TrainReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ResetPredictionReply), global::GrpcProto.Protos.ResetPredictionReply.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
