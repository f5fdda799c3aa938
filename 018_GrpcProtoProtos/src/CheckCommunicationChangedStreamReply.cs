/*
 * Defines a protobuf message with one string field, tm_name (field number 1), plus a set of
 * unrecognised fields so they survive a parse-and-write round trip. Parsing goes through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, and writing goes through WriteTo into
 * InternalWriteTo, with CalculateSize giving the matching byte count. An empty string is the
 * default and is never written, so a message with an empty name and no unknown fields serializes
 * to zero bytes. Equality, hashing, cloning and merging all cover both the string and the unknown
 * fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace GrpcProto.Protos {

  /// <summary>
  /// 服务端返回通道通信状态
  /// </summary>
  public sealed class CheckCommunicationChangedStreamReply : pb::IMessage<CheckCommunicationChangedStreamReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The shared parser builds a fresh instance through the factory lambda for each parse and then
    /// fills it.
    /// </summary>
    private static readonly pb::MessageParser<CheckCommunicationChangedStreamReply> _parser =
        new pb::MessageParser<CheckCommunicationChangedStreamReply>(() => new CheckCommunicationChangedStreamReply());
    /// <summary>
    /// Holds fields whose tags this type does not handle, and stays null while there are none.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CheckCommunicationChangedStreamReply> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's descriptor by its fixed position 150 in the file descriptor's message
      // type list, so that index has to match the declared order.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[150]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CheckCommunicationChangedStreamReply() {
      // Starts at the proto3 default of an empty string, so TmName never returns null.
      tmName_ = "";
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CheckCommunicationChangedStreamReply(CheckCommunicationChangedStreamReply other) : this() {
      tmName_ = other.tmName_;
      // The unknown fields are cloned, so the copy and the source do not share one set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CheckCommunicationChangedStreamReply Clone() {
      return new CheckCommunicationChangedStreamReply(this);
    }

    /// <summary>Field number for the "tm_name" field.</summary>
    public const int TmNameFieldNumber = 1;
    private string tmName_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TmName {
      get { return tmName_; }
      set {
        // A null value throws, so clearing the field means assigning an empty string.
        tmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CheckCommunicationChangedStreamReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CheckCommunicationChangedStreamReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The strings are compared by value with an ordinal ==.
      if (TmName != other.TmName) return false;
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name is skipped, just as it is left off the wire, so a default message hashes to
      // 1.
      if (TmName.Length != 0) hash ^= TmName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 encodes field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
      if (TmName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TmName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TmName.Length != 0) {
        // Adds one byte for tag 10, then the length prefix and the UTF-8 bytes counted by
        // ComputeStringSize; for "ab" that is 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TmName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CheckCommunicationChangedStreamReply other) {
      if (other == null) {
        return;
      }
      // An empty name in other leaves this value unchanged, because empty means unset in proto3.
      if (other.TmName.Length != 0) {
        TmName = other.TmName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Any tag other than 10 goes into the unknown fields instead of being dropped,
            // including field 1 sent with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each read overwrites the last, so the final value
            // wins.
            TmName = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
