/*
 * Represents a protobuf reply message that carries a single bool field, number 1, and keeps any
 * fields it does not recognise. Writing goes through InternalWriteTo, reading goes through the tag
 * loop in InternalMergeFrom, and CalculateSize must agree byte for byte with what InternalWriteTo
 * emits. The bool follows proto3 default rules: a false value is never written, copied by merge or
 * mixed into the hash. Unrecognised fields are kept, written back out, and counted in equality.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed partial class CreateDriverReply : pb::IMessage<CreateDriverReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory calls the public constructor, so every parsed instance also runs OnConstruction
  /// before any fields are merged in.
  /// </summary>
  private static readonly pb::MessageParser<CreateDriverReply> _parser = new pb::MessageParser<CreateDriverReply>(() => new CreateDriverReply());
  /// <summary>
  /// Stays null until parsing meets a tag that InternalMergeFrom does not handle. Every member that
  /// reads it checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<CreateDriverReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the descriptor up by its position in the reflection class's message list, so the index
    // has to match where this message sits in the schema.
    get { return DriversReflection.Descriptor.MessageTypes[12]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateDriverReply() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateDriverReply(CreateDriverReply other) : this() {
    hasCreated_ = other.hasCreated_;
    // Clones the unknown fields so the copy does not share a mutable set with the original.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public CreateDriverReply Clone() {
    return new CreateDriverReply(this);
  }

  /// <summary>Field number for the "hasCreated" field.</summary>
  public const int HasCreatedFieldNumber = 1;
  /// <summary>
  /// Starts as false, which is also the value a reader sees when field 1 is missing from the input.
  /// </summary>
  private bool hasCreated_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HasCreated {
    get { return hasCreated_; }
    set {
      hasCreated_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as CreateDriverReply);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(CreateDriverReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HasCreated != other.HasCreated) return false;
    // Two replies with the same flag still differ if they kept different unknown fields.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping false keeps the hash of an empty message at 1. With HasCreated true,
    // true.GetHashCode() is 1, so the hash becomes 1 ^ 1 = 0.
    if (HasCreated != false) hash ^= HasCreated.GetHashCode();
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
    if (HasCreated != false) {
      // Tag 8 is field number 1 shifted left by three, combined with wire type 0 (varint).
      output.WriteRawTag(8);
      output.WriteBool(HasCreated);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (HasCreated != false) {
      // One byte for tag 8 plus one byte for the bool varint, so a set flag adds exactly 2 bytes.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(CreateDriverReply other) {
    if (other == null) {
      return;
    }
    // A false in the other message looks the same as an unset field, so merging it never clears a
    // true that is already here.
    if (other.HasCreated != false) {
      HasCreated = other.HasCreated;
    }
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
    if (tag == 8) {
      HasCreated = input.ReadBool();
      continue;
    }
    // Any other tag, including field 1 sent with a different wire type, is stored as an unknown
    // field instead of being dropped.
    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
    }
  }
}

#endregion

}

#endregion Designer generated code
