/*
 * A protobuf message holding one boolean, has_appended (field 1), with parsing, serialization,
 * equality, merging and cloning. Reads go from Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and writes go from WriteTo into InternalWriteTo. CalculateSize must give the
 * same byte count that InternalWriteTo emits. Fields the message does not recognize are kept in
 * _unknownFields and carried through copying, equality, hashing, merging and writing. False is the
 * default and is skipped on write, so a false flag and an absent field read back the same.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class AppendTagsToDatabaseReply : pb::IMessage<AppendTagsToDatabaseReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser whose factory builds a fresh empty message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<AppendTagsToDatabaseReply> _parser = new pb::MessageParser<AppendTagsToDatabaseReply>(() => new AppendTagsToDatabaseReply());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so every use checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AppendTagsToDatabaseReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 18 among the file descriptor's message types; it has to match where this message
      // sits in the schema.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[18]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsToDatabaseReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsToDatabaseReply(AppendTagsToDatabaseReply other) : this() {
      hasAppended_ = other.hasAppended_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AppendTagsToDatabaseReply Clone() {
      return new AppendTagsToDatabaseReply(this);
    }

    /// <summary>Field number for the "has_appended" field.</summary>
    public const int HasAppendedFieldNumber = 1;
    private bool hasAppended_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasAppended {
      get { return hasAppended_; }
      set {
        hasAppended_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AppendTagsToDatabaseReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AppendTagsToDatabaseReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HasAppended != other.HasAppended) return false;
      // Unknown data counts too: two replies with the same flag but different unrecognized fields
      // are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A false flag adds nothing, so a default message with no unknown fields hashes to 1.
      if (HasAppended != false) hash ^= HasAppended.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HasAppended != false) {
        // 8 is the field number shifted left three bits, (1 << 3) = 8, ORed with wire type 0
        // (varint).
        output.WriteRawTag(8);
        output.WriteBool(HasAppended);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasAppended != false) {
        // One byte for tag 8 plus one byte for the bool varint, so a true flag costs 2 bytes; this
        // must stay in step with InternalWriteTo.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AppendTagsToDatabaseReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging a reply whose flag is false can never reset a true
      // flag back to false.
      if (other.HasAppended != false) {
        HasAppended = other.HasAppended;
      }
      // Unknown fields from the other message are combined with this one's rather than replacing
      // them.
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 8 is kept as an unknown field. That includes field 1 sent with a
            // different wire type, such as tag 10 for length-delimited.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated field 1 overwrites the earlier value, so the last occurrence in the input
            // wins.
            HasAppended = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
