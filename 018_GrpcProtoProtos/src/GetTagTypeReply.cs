/*
 * Holds a protobuf reply message with one string field, TagType, numbered 1. Wire bytes come in
 * through Parser or MergeFrom(CodedInputStream), which both hand off to InternalMergeFrom. Output
 * goes out through WriteTo to InternalWriteTo, and CalculateSize returns the byte count of that
 * same encoding. Fields the parser does not recognise are kept in _unknownFields, so a round trip
 * writes them back and Equals and GetHashCode take them into account. An empty TagType counts as
 * unset, so it is not written, sized, hashed or merged.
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
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class GetTagTypeReply : pb::IMessage<GetTagTypeReply>
    , pb::IBufferMessage {
  /// <summary>
  /// One parser is shared by all callers, and its factory gives each parse a fresh instance to
  /// fill.
  /// </summary>
  private static readonly pb::MessageParser<GetTagTypeReply> _parser = new pb::MessageParser<GetTagTypeReply>(() => new GetTagTypeReply());
  /// <summary>
  /// This stays null until an unrecognised field is read or merged, so every use checks for null
  /// first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetTagTypeReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The message is found by its position in the file descriptor's message list, so the index
    // must match the order of message types there.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[160]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetTagTypeReply() {
    // TagType starts as an empty string rather than null, because the other members read
    // TagType.Length without a null check.
    tagType_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetTagTypeReply(GetTagTypeReply other) : this() {
    tagType_ = other.tagType_;
    // The unknown-field set is cloned so the copy and the source do not share one mutable set.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetTagTypeReply Clone() {
    return new GetTagTypeReply(this);
  }

  public const int TagTypeFieldNumber = 1;
  private string tagType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TagType {
    get { return tagType_; }
    set {
      // Null is rejected here, so assign an empty string to clear the field.
      tagType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetTagTypeReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetTagTypeReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The != operator compares the two strings ordinally.
    if (TagType != other.TagType) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping an empty TagType keeps the hash at 1 for a message with no field set and no unknown
    // fields.
    if (TagType.Length != 0) hash ^= TagType.GetHashCode();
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
    if (TagType.Length != 0) {
      // Tag 10 is field number 1 shifted left by three and ORed with wire type 2 for
      // length-delimited data: (1 << 3) | 2 = 10.
      output.WriteRawTag(10);
      output.WriteString(TagType);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (TagType.Length != 0) {
      // The 1 is the single byte of tag 10, and ComputeStringSize adds the length prefix and the
      // UTF-8 bytes; for "abc" this gives 1 + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagType);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetTagTypeReply other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    // An empty TagType in the source does not overwrite a value already held here.
    if (other.TagType.Length != 0) {
      TagType = other.TagType;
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
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // An unrecognised tag is read and stored whole instead of failing the parse, so it can
          // be written out again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once in the input, each read overwrites the last, so the
          // final value wins.
          TagType = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
