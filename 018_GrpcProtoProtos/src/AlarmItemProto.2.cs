/*
 * A protobuf message carrying a string TagName (field 1) and an int32 Field (field 2), with
 * copying, equality, hashing, sizing, binary writing and parsing. Writing passes from WriteTo into
 * InternalWriteTo, and reading from MergeFrom(CodedInputStream) into InternalMergeFrom.
 * CalculateSize must add up exactly the bytes InternalWriteTo emits. A field still at its default
 * (empty string or zero) is not written, not hashed and does not overwrite on merge. Tags this
 * class does not recognise are kept in _unknownFields so they survive a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class AlarmItemProto : pb::IMessage<AlarmItemProto>
    , pb::IBufferMessage
{
  /// <summary>
  /// The shared parser builds each new instance through the parameterless constructor, so parsing
  /// starts from default field values.
  /// </summary>
  private static readonly pb::MessageParser<AlarmItemProto> _parser = new pb::MessageParser<AlarmItemProto>(() => new AlarmItemProto());
  /// <summary>
  /// Stays null until an unrecognised tag is parsed or merged in, so every method that uses it
  /// checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<AlarmItemProto> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor at position 52 in the message list of the
    // AlarmsReflection file descriptor.
    get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[52]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public AlarmItemProto() {
    // TagName starts as an empty string rather than null, so the Length checks in the other
    // methods need no null test.
    tagName_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public AlarmItemProto(AlarmItemProto other) : this() {
    tagName_ = other.tagName_;
    field_ = other.field_;
    // Copies the unknown field set through UnknownFieldSet.Clone instead of assigning the same
    // reference.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public AlarmItemProto Clone() {
    return new AlarmItemProto(this);
  }

  /// <summary>Field number for the "TagName" field.</summary>
  public const int TagNameFieldNumber = 1;
  private string tagName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TagName {
    get { return tagName_; }
    set {
      // A null value is rejected here with an exception, which keeps TagName non-null at all
      // times.
      tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Field" field.</summary>
  public const int FieldFieldNumber = 2;
  private int field_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Field {
    get { return field_; }
    set {
      field_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as AlarmItemProto);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(AlarmItemProto other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The string != operator compares by value, not by reference.
    if (TagName != other.TagName) return false;
    if (Field != other.Field) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Skipping default values keeps the hash consistent with equality, because a default field is
    // never written either.
    int hash = 1;
    if (TagName.Length != 0) hash ^= TagName.GetHashCode();
    if (Field != 0) hash ^= Field.GetHashCode();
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
    if (TagName.Length != 0) {
      // Tag 10 is field number 1 shifted left by three bits, combined with wire type 2
      // (length-delimited).
      output.WriteRawTag(10);
      output.WriteString(TagName);
    }
    if (Field != 0) {
      // Tag 16 is field number 2 shifted left by three bits, combined with wire type 0 (varint).
      output.WriteRawTag(16);
      output.WriteInt32(Field);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (TagName.Length != 0) {
      // One byte for the tag, then the length prefix and the UTF-8 bytes: "ab" gives 1 + 1 + 2 =
      // 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
    }
    if (Field != 0) {
      // One tag byte plus the varint: Field = 5 gives 1 + 1 = 2, while a negative value takes a
      // 10-byte varint.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Field);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(AlarmItemProto other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging a message with an empty TagName leaves this
    // one's TagName unchanged.
    if (other.TagName.Length != 0) {
      TagName = other.TagName;
    }
    if (other.Field != 0) {
      Field = other.Field;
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
      switch(tag) {
        default:
          // Any other tag is stored rather than dropped, including field 1 or 2 sent with an
          // unexpected wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // If the same field appears more than once, each read overwrites the previous value, so
        // the last occurrence wins.
        case 10: {
          TagName = input.ReadString();
          break;
        }
        case 16: {
          Field = input.ReadInt32();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
