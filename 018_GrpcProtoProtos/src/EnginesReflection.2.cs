/*
 * Builds one shared protobuf FileDescriptor in a static constructor and exposes it through a
 * read-only static property. The constructor turns a Base64 text into descriptor bytes, then
 * passes them to FileDescriptor.FromGeneratedCode with CLR type info that links each message class
 * and its parser to its property names. Because the CLR runs the static constructor before
 * Descriptor is first read, readers never see the field unset.
 */
namespace GrpcProto.Protos {
  /// <summary>Holder for reflection information generated from Protos/engines.proto</summary>
  public abstract class EnginesReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/engines.proto</summary>
    public static Google.Protobuf.Reflection.FileDescriptor Descriptor {
      // The first read of this property triggers the static constructor, so the value returned is
      // always the one built there.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this field, so it is set once per application domain.
    /// </summary>
    private static Google.Protobuf.Reflection.FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this once and blocks other threads until it finishes; if it throws, any later
    /// use of the class raises TypeInitializationException.
    /// </summary>
    static EnginesReflection() {
      // The fragments are joined with string.Concat before decoding, so where the text is split
      // has no effect on the bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvZW5naW5lcy5wcm90bxIHZW5naW5lcyIoChJTdGFydEVuZ2lu",
            "ZVJlcXVlc3QSEgoKZW5naW5lTmFtZRgBIAEoCSInChFTdG9wRW5naW5lUmVx",
            "dWVzdBISCgplbmdpbmVOYW1lGAEgASgJIioKFFJlc3RhcnRFbmdpbmVSZXF1",
            "ZXN0EhIKCmVuZ2luZU5hbWUYASABKAkiEAoOU3RvcEFwcFJlcXVlc3QiFQoT",
            "UGF1c2VFbmdpbmVzUmVxdWVzdCIXChVVbnBhdXNlRW5naW5lc1JlcXVlc3Qi",
            "JgoQU3RhcnRFbmdpbmVSZXBseRISCgpoYXNTdGFydGVkGAEgASgIIiUKD1N0",
            "b3BFbmdpbmVSZXBseRISCgpoYXNTdG9wcGVkGAEgASgIIioKElJlc3RhcnRF",
            "bmdpbmVSZXBseRIUCgxoYXNSZXN0YXJ0ZWQYASABKAgiIQoMU3RvcEFwcFJl",
            "cGx5EhEKCWhhc1N0b3BlZBgBIAEoCCImChFQYXVzZUVuZ2luZXNSZXBseRIR",
            "CgloYXNQYXVzZWQYASABKAgiKgoTVW5wYXVzZUVuZ2luZXNSZXBseRITCgto",
            "YXNVbnBhdXNlZBgBIAEoCDK2AwoHRW5naW5lcxJFCgtTdGFydEVuZ2luZRIb",
            "LmVuZ2luZXMuU3RhcnRFbmdpbmVSZXF1ZXN0GhkuZW5naW5lcy5TdGFydEVu",
            "Z2luZVJlcGx5EkIKClN0b3BFbmdpbmUSGi5lbmdpbmVzLlN0b3BFbmdpbmVS",
            "ZXF1ZXN0GhguZW5naW5lcy5TdG9wRW5naW5lUmVwbHkSSwoNUmVzdGFydEVu",
            "Z2luZRIdLmVuZ2luZXMuUmVzdGFydEVuZ2luZVJlcXVlc3QaGy5lbmdpbmVz",
            "LlJlc3RhcnRFbmdpbmVSZXBseRI5CgdTdG9wQXBwEhcuZW5naW5lcy5TdG9w",
            "QXBwUmVxdWVzdBoVLmVuZ2luZXMuU3RvcEFwcFJlcGx5EkgKDFBhdXNlRW5n",
            "aW5lcxIcLmVuZ2luZXMuUGF1c2VFbmdpbmVzUmVxdWVzdBoaLmVuZ2luZXMu",
            "UGF1c2VFbmdpbmVzUmVwbHkSTgoOVW5wYXVzZUVuZ2luZXMSHi5lbmdpbmVz",
            "LlVucGF1c2VFbmdpbmVzUmVxdWVzdBocLmVuZ2luZXMuVW5wYXVzZUVuZ2lu",
            "ZXNSZXBseUITqgIQR3JwY1Byb3RvLlByb3Rvc2IGcHJvdG8z"));
      // The empty array means this descriptor depends on no other file descriptors. The outer
      // GeneratedClrTypeInfo has null type and parser and only holds the twelve message entries.
      // The runtime pairs these entries by position with the messages in the descriptor bytes, so
      // their order matters. Each entry lists the message's property names: null for the three
      // field-less requests, one name for the others. The four trailing nulls in each entry mean
      // no oneofs, nested enums, extensions or nested types.
      descriptor = Google.Protobuf.Reflection.FileDescriptor.FromGeneratedCode(descriptorData,
          new Google.Protobuf.Reflection.FileDescriptor[] { },
          new Google.Protobuf.Reflection.GeneratedClrTypeInfo(null, null, new Google.Protobuf.Reflection.GeneratedClrTypeInfo[] {
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StartEngineRequest), global::GrpcProto.Protos.StartEngineRequest.Parser, new[]{ "EngineName" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopEngineRequest), global::GrpcProto.Protos.StopEngineRequest.Parser, new[]{ "EngineName" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RestartEngineRequest), global::GrpcProto.Protos.RestartEngineRequest.Parser, new[]{ "EngineName" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopAppRequest), global::GrpcProto.Protos.StopAppRequest.Parser, null, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PauseEnginesRequest), global::GrpcProto.Protos.PauseEnginesRequest.Parser, null, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UnpauseEnginesRequest), global::GrpcProto.Protos.UnpauseEnginesRequest.Parser, null, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StartEngineReply), global::GrpcProto.Protos.StartEngineReply.Parser, new[]{ "HasStarted" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopEngineReply), global::GrpcProto.Protos.StopEngineReply.Parser, new[]{ "HasStopped" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RestartEngineReply), global::GrpcProto.Protos.RestartEngineReply.Parser, new[]{ "HasRestarted" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.StopAppReply), global::GrpcProto.Protos.StopAppReply.Parser, new[]{ "HasStoped" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PauseEnginesReply), global::GrpcProto.Protos.PauseEnginesReply.Parser, new[]{ "HasPaused" }, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UnpauseEnginesReply), global::GrpcProto.Protos.UnpauseEnginesReply.Parser, new[]{ "HasUnpaused" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
