/*
 * Defines a protobuf reply message holding one boolean, field 1, exposed as HasDeleted. Writing
 * emits tag 8 and the value only when it is true, so a false reply encodes to zero bytes and reads
 * back as false. Parsing reads tags until input ends, fills HasDeleted from tag 8, and keeps any
 * other field in _unknownFields. Those unknown fields are written back out, copied by the copy
 * constructor and counted in equality and hashing. Descriptor comes from HistoryReflection's
 * shared file descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages
/// <summary>Response</summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class DeleteReply : pb::IMessage<DeleteReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory gives each parse a fresh DeleteReply to fill.
  /// </summary>
  private static readonly pb::MessageParser<DeleteReply> _parser = new pb::MessageParser<DeleteReply>(() => new DeleteReply());
  /// <summary>
  /// Stays null until an unrecognized field is read or merged in, which is why every use checks for
  /// null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<DeleteReply> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 29 must match this message's position in HistoryReflection's message type list, or
    // reflection and JSON formatting will describe the wrong message.
    get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[29]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DeleteReply() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public DeleteReply(DeleteReply other) : this() {
    // Gives the copy its own unknown-field set, so later merges into either message do not show up
    // in the other.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    hasDeleted_ = other.hasDeleted_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public DeleteReply Clone() {
    return new DeleteReply(this);
  }

  /// <summary>Field number for the "hasDeleted" field.</summary>
  public const int HasDeletedFieldNumber = 1;
  private bool hasDeleted_;
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasDeleted {
    get { return hasDeleted_; }
    set {
      hasDeleted_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as DeleteReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(DeleteReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HasDeleted != other.HasDeleted) return false;
    // Unknown fields take part in equality, so two replies with the same HasDeleted but different
    // extra data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping false keeps a default message's hash at 1. When HasDeleted is true, the hash is 1 ^
    // true.GetHashCode(), which is 1 ^ 1 = 0.
    if (HasDeleted != false) hash ^= HasDeleted.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands off to InternalWriteTo below.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (HasDeleted != false) {
      // 8 is (field number 1 << 3) | wire type 0 (varint).
      output.WriteRawTag(8);
      output.WriteBool(HasDeleted);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasDeleted != false) {
      // One byte for tag 8 and one for the varint bool, so the size is 2 when true and 0 when
      // false. This must stay in step with InternalWriteTo.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(DeleteReply other) {
    if (other == null) {
      return;
    }
    // False cannot be told apart from unset in proto3, so a merge can set true but never turns
    // true back into false.
    if (other.HasDeleted != false) {
      HasDeleted = other.HasDeleted;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom. Values already in this message are overwritten
    // field by field, not cleared first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any other tag, including field 1 sent with a different wire type, is kept here and
          // re-emitted on write rather than dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          HasDeleted = input.ReadBool();
          break;
        }
      }
    }
  }

}
#endregion
}

#endregion Designer generated code
