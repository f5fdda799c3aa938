/*
 * Holds a protobuf message with one string field, number 1, plus any fields read from the wire
 * that this type does not recognise. Parsing runs from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom, and writing runs from WriteTo through WriteRawMessage
 * into InternalWriteTo. CalculateSize must predict exactly the bytes InternalWriteTo emits, so
 * both skip an empty string in the same way. Equality and hashing cover both the string and the
 * retained unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
public sealed class GetCommentaryReply : pb::IMessage<GetCommentaryReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for all callers; its factory makes an empty instance, which parsing then
  /// fills.
  /// </summary>
  private static readonly pb::MessageParser<GetCommentaryReply> _parser = new pb::MessageParser<GetCommentaryReply>(() => new GetCommentaryReply());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in; keeping these fields lets them be
  /// written back out unchanged.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetCommentaryReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is found by its position in the reflection class's message list, so it
    // depends on the order of that list.
    get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[47]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetCommentaryReply() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetCommentaryReply(GetCommentaryReply other) : this() {
    // The string reference can be shared because .NET strings are immutable; the unknown fields
    // are cloned so the copy has its own set.
    commentary_ = other.commentary_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetCommentaryReply Clone() {
    return new GetCommentaryReply(this);
  }

  /// <summary>Field number for the "commentary" field.</summary>
  public const int CommentaryFieldNumber = 1;
  /// <summary>
  /// In proto3 an empty string means unset, so this default is never written to the wire.
  /// </summary>
  private string commentary_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Commentary {
    get { return commentary_; }
    set {
      // A null value throws here, so callers clear the field by assigning an empty string.
      commentary_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetCommentaryReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetCommentaryReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Commentary != other.Commentary) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // An empty commentary adds nothing to the hash, so it matches the hash of a freshly built
    // message.
    if (Commentary.Length != 0) hash ^= Commentary.GetHashCode();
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
    // Encoding is handed to InternalWriteTo through a WriteContext.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Commentary.Length != 0) {
      // Tag 10 is (field 1 << 3) | wire type 2, which marks a length-delimited value.
      output.WriteRawTag(10);
      output.WriteString(Commentary);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Commentary.Length != 0) {
      // This adds one byte for the tag, then the length prefix and the UTF-8 bytes; for "ok" that
      // is 1 + 1 + 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Commentary);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetCommentaryReply other) {
    if (other == null) {
      return;
    }
    // Only a non-empty value is copied, so merging from an empty message keeps the current
    // commentary.
    if (other.Commentary.Length != 0) {
      Commentary = other.Commentary;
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
          // Any other tag, including field 1 sent with a different wire type, is kept as an
          // unknown field.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once, each read overwrites the last, so the final one
          // wins.
          Commentary = input.ReadString();
          break;
        }
      }
    }
  }
  
}
}
#endregion Designer generated code
