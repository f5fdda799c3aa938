/*
 * A protobuf message with no declared fields: its only instance state is the _unknownFields set,
 * which it reads, writes, copies, merges, compares and sizes. Parsing runs
 * MergeFrom(CodedInputStream) into ReadRawMessage, which calls back into InternalMergeFrom.
 * Writing runs WriteTo into WriteRawMessage, which calls back into InternalWriteTo. The set stays
 * null until some field is read or merged in, and every member tolerates that null.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  #region déclarations

  public sealed class SetObjectCanDoAction1Reply : pb::IMessage<SetObjectCanDoAction1Reply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The shared parser builds a fresh empty instance through this factory for each message it
    /// parses.
    /// </summary>
    private static readonly pb::MessageParser<SetObjectCanDoAction1Reply> _parser = new pb::MessageParser<SetObjectCanDoAction1Reply>(() => new SetObjectCanDoAction1Reply());
    /// <summary>
    /// Null here means no unknown fields have been seen, so an empty reply carries no extra state.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Parser utilisé pour les messages du type SetObjectCanDoAction1Reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<SetObjectCanDoAction1Reply> Parser { get { return _parser; } }

    /// <summary>
    /// Descripteur du type de message utilisé pour la réflexion.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the message type at position 45 of the file descriptor's list, so that position must
      // keep matching this type.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[45]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SetObjectCanDoAction1Reply() {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SetObjectCanDoAction1Reply(SetObjectCanDoAction1Reply other) : this() {
      // The copy gets a cloned set rather than the same reference held by other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public SetObjectCanDoAction1Reply Clone() {
      return new SetObjectCanDoAction1Reply(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The cast yields null for any other type, so the typed overload returns false for it.
      return Equals(other as SetObjectCanDoAction1Reply);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(SetObjectCanDoAction1Reply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, equality rests only on the unknown fields, and two instances that
      // both hold null compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starting at 1 means every instance without unknown fields hashes to 1, matching Equals,
      // which treats such instances as equal.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below to emit the bytes.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (_unknownFields != null) {
        // Unknown fields are written back out, so data read from a longer message survives a read
        // and write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // An instance without unknown fields encodes to 0 bytes.
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(SetObjectCanDoAction1Reply other) {
      if (other == null) {
        return;
      }
      // A null other returns early above, leaving this instance unchanged.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        // Every tag lands in the unknown set because no field numbers are declared, and
        // MergeFieldFrom also consumes that field's value so the next ReadTag starts at the
        // following field.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }
  }

  #endregion
}
