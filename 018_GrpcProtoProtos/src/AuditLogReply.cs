/*
 * A protobuf message that carries a single boolean, HasLogged (field 1), as the reply to an
 * audit-log attempt. Writing goes through WriteTo into InternalWriteTo, and parsing goes through
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom. Both paths keep any unrecognized
 * fields in _unknownFields, so they are written back out unchanged. A false value is never
 * written, so a false reply and an empty message look the same on the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// Response schema for logging audit attempt
  /// </summary>
  public sealed class AuditLogReply : pb::IMessage<AuditLogReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Each parse uses the factory to build a fresh, empty instance and then merges the input into
    /// it.
    /// </summary>
    private static readonly pb::MessageParser<AuditLogReply> _parser = new pb::MessageParser<AuditLogReply>(() => new AuditLogReply());
    /// <summary>Field number for the "hasLogged" field.</summary>
    public const int HasLoggedFieldNumber = 1;
    /// <summary>
    /// Defaults to false. The write and size code treat false as "not present".
    /// </summary>
    private bool hasLogged_;

    /// <summary>
    /// True if the attempt was logged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasLogged {
      get { return hasLogged_; }
      set {
        hasLogged_ = value;
      }
    }
    /// <summary>
    /// Stays null until a field with an unrecognized tag is read. Cloning, merging, equality and
    /// writing all carry it along.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AuditLogReply> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The message's position in the SecurityReflection descriptor list. It must stay in step
      // with the message order in the schema.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[42]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AuditLogReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AuditLogReply(AuditLogReply other) : this() {
      hasLogged_ = other.hasLogged_;
      // The unknown-field set is cloned rather than shared, so later merges into the copy leave
      // the source unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AuditLogReply Clone() {
      return new AuditLogReply(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not an AuditLogReply becomes null here, so the comparison returns
      // false.
      return Equals(other as AuditLogReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AuditLogReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasLogged != other.HasLogged) return false;
      // Unknown fields count toward equality. Two replies with the same HasLogged but different
      // unrecognized data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default values are XORed in. A default instance with no unknown fields hashes to
      // 1, which keeps the hash consistent with Equals.
      if (HasLogged != false) hash ^= HasLogged.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasLogged != false) {
        // Tag 8 is (1 << 3) | 0, meaning field number 1 with the varint wire type.
        output.WriteRawTag(8);
        output.WriteBool(HasLogged);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasLogged != false) {
        // One byte for the tag plus one byte for the bool. A true reply with no unknown fields is
        // 2 bytes, and a false one is 0.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AuditLogReply other) {
      if (other == null) {
        return;
      }
      // A false in other cannot be told apart from unset, so merging can turn false into true but
      // never true into false.
      if (other.HasLogged != false) {
        HasLogged = other.HasLogged;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any other tag, including field 1 sent with a different wire type, is kept as an
            // unknown field rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once, the last value read wins.
            HasLogged = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#endregion
