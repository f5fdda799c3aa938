/*
 * A protobuf message with a string at field 1 (TagName) and an int32 at field 2 (Field), plus a
 * set of unrecognized fields kept so they survive a parse and re-write. Reading goes through the
 * static Parser or MergeFrom(CodedInputStream), which hand off to InternalMergeFrom; writing goes
 * through WriteTo, which hands off to InternalWriteTo, and CalculateSize must give the same byte
 * count that write produces. Fields holding their default value (empty string, zero) are left out
 * when writing, sizing, hashing and merging. Equality compares both fields and the unknown-field
 * set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class AlarmItemProto : pb::IMessage<AlarmItemProto>, pb::IBufferMessage {
    /// <summary>
    /// The factory builds an empty message, which the parser then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<AlarmItemProto> _parser = new pb::MessageParser<AlarmItemProto>(() => new AlarmItemProto());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<AlarmItemProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 52 into the message types of AlarmsReflection is what ties this class to its schema
      // descriptor.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[52]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AlarmItemProto() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AlarmItemProto(AlarmItemProto other) : this() {
      tagName_ = other.tagName_;
      field_ = other.field_;
      // Strings are immutable, so copying the references is enough; the unknown fields are cloned
      // so the copy does not share that set with the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public AlarmItemProto Clone() {
      return new AlarmItemProto(this);
    }

    public const int TagNameFieldNumber = 1;
    private string tagName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagName {
      get { return tagName_; }
      set {
        // CheckNotNull throws on null, so TagName is never null and other members can read
        // TagName.Length without a null check.
        tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int FieldFieldNumber = 2;
    private int field_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Field {
      get { return field_; }
      set {
        field_ = value;
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AlarmItemProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(AlarmItemProto other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TagName != other.TagName) return false;
      if (Field != other.Field) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default values are mixed in, starting from 1, so a message with both fields at
      // default and no unknown fields hashes to 1.
      if (TagName.Length != 0) hash ^= TagName.GetHashCode();
      if (Field != 0) hash ^= Field.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TagName.Length != 0) {
        // Tag 10 is field 1 shifted left by three bits with wire type 2 (length-delimited): (1 <<
        // 3) | 2.
        output.WriteRawTag(10);
        output.WriteString(TagName);
      }
      if (Field != 0) {
        // Tag 16 is field 2 with wire type 0 (varint): (2 << 3) | 0.
        output.WriteRawTag(16);
        output.WriteInt32(Field);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagName.Length != 0) {
        // The 1 counts the tag byte; both tags are below 128, so each fits in one varint byte.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
      }
      if (Field != 0) {
        // For example, Field = 5 adds 1 + 1 = 2 bytes; a negative int32 is written as a 10-byte
        // varint.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Field);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(AlarmItemProto other) {
      if (other == null) {
        return;
      }
      // Merging copies only non-default values, so an empty TagName or a zero Field in other never
      // clears a value already set here.
      if (other.TagName.Length != 0) {
        TagName = other.TagName;
      }
      if (other.Field != 0) {
        Field = other.Field;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not handled below are stored in _unknownFields, so InternalWriteTo can write
            // them back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If field 1 occurs more than once in the input, each read overwrites the last, so the
          // final occurrence wins.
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

}

#endregion Designer generated code
