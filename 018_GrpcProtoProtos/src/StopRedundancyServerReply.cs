/*
 * Defines a protobuf message for a stop-redundancy-server reply that carries one optional
 * timestamp, DateTimeStopped. Parser creates empty instances, and InternalMergeFrom fills them
 * from the wire. InternalWriteTo and CalculateSize cover the same field and the same tag, and both
 * include any unknown fields kept from parsing, so those fields survive a round trip. Clone and
 * the copy constructor deep-copy the timestamp, while MergeFrom(other) merges into the existing
 * timestamp instead of replacing it.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

  #region Messages
  /// <summary>
  ///Stop redundancy server reponse  
  /// </summary>
  public sealed class StopRedundancyServerReply : pb::IMessage<StopRedundancyServerReply>, pb::IBufferMessage
  {
    /// <summary>
    /// Shared across all threads; its factory returns a fresh blank message for each parse, so it
    /// holds no per-message state.
    /// </summary>
    private static readonly pb::MessageParser<StopRedundancyServerReply> _parser = new pb::MessageParser<StopRedundancyServerReply>(() => new StopRedundancyServerReply());
    /// <summary>
    /// Keeps fields whose tags this type does not recognise; it stays null until one is read or
    /// merged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<StopRedundancyServerReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index must match this message's position in the MasterListener descriptor's message
      // list, or reflection and JSON formatting would describe another message's fields.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[36]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StopRedundancyServerReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StopRedundancyServerReply(StopRedundancyServerReply other) : this() {
      // The timestamp is cloned so the copy does not share a mutable Timestamp with the original;
      // null stays null.
      DateTimeStopped = other.dateTimeStopped_ != null ? other.DateTimeStopped.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public StopRedundancyServerReply Clone() {
      return new StopRedundancyServerReply(this);
    }

    /// <summary>Field number for the "DateTimeStopped" field.</summary>
    public const int DateTimeStoppedFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: nothing is written, it adds no size, and equality compares
    /// it as null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp dateTimeStopped_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp DateTimeStopped {
      get { return dateTimeStopped_; }
      set {
        // The reference is stored as given, with no copy and null allowed, so later changes the
        // caller makes to it show through.
        dateTimeStopped_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as StopRedundancyServerReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(StopRedundancyServerReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles null on either side, so two messages without a timestamp compare
      // equal here.
      if (!object.Equals(DateTimeStopped, other.DateTimeStopped)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // The XOR starts from 1 and absent parts add nothing, so a message with no fields hashes to
      // 1.
      if (dateTimeStopped_ != null) hash ^= DateTimeStopped.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes to InternalWriteTo through a WriteContext.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (dateTimeStopped_ != null) {
        // Tag 10 is field number 1 shifted left by 3, ORed with wire type 2 (length-delimited).
        output.WriteRawTag(10);
        output.WriteMessage(DateTimeStopped);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (dateTimeStopped_ != null) {
        // One byte for tag 10, plus ComputeMessageSize, which counts the length prefix and the
        // body; an empty timestamp gives 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DateTimeStopped);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(StopRedundancyServerReply other) {
      if (other == null) {
        return;
      }
      if (other.dateTimeStopped_ != null) {
        if (dateTimeStopped_ == null) {
          // An empty target is created so other's timestamp is merged field by field: values set
          // in other overwrite, and unset ones keep the current values.
          DateTimeStopped = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        DateTimeStopped.MergeFrom(other.DateTimeStopped);
      }
      // Appends other's unknown fields; the result stays null when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10, including field 1 with a different wire type, is kept as an
            // unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each occurrence merges into the same Timestamp
            // instead of replacing it.
            if (dateTimeStopped_ == null) {
              DateTimeStopped = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(DateTimeStopped);
            break;
          }
        }
      }
    }
  }
  #endregion
}
