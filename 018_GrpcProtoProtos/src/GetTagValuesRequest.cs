/*
 * Holds a protobuf request made of two strings, field 1 (TagName) and field 2 (Members), and
 * converts it to and from the binary wire format. Writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize must count the same bytes that it writes. Reading goes
 * through MergeFrom(CodedInputStream) into InternalMergeFrom, which overwrites a field each time
 * that field's tag is read. Empty strings are the default values and are never written. Any tags
 * this type does not recognise are kept in _unknownFields, so they survive a parse-and-write round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed class GetTagValuesRequest : pb::IMessage<GetTagValuesRequest>, pb::IMessage, global::System.IEquatable<GetTagValuesRequest>, pb::IDeepCloneable<GetTagValuesRequest>, pb::IBufferMessage
{
  /// <summary>
  /// A single shared parser that builds a fresh empty instance for each parse and is exposed
  /// through Parser.
  /// </summary>
  private static readonly pb::MessageParser<GetTagValuesRequest> _parser = new pb::MessageParser<GetTagValuesRequest>(() => new GetTagValuesRequest());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in; every reader checks for null
  /// before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetTagValuesRequest() {
    // Both strings start empty so that the getters never return null, since Length is read on them
    // without a null check.
    tagName_ = "";
    members_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetTagValuesRequest(GetTagValuesRequest other) : this() {
    tagName_ = other.tagName_;
    members_ = other.members_;
    // The unknown-field set is cloned rather than shared, so changes to the copy do not reach the
    // source; the strings are immutable, so copying the references is enough.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetTagValuesRequest Clone() {
    return new GetTagValuesRequest(this);
  }

  /// <summary>Field number for the "TagName" field.</summary>
  public const int TagNameFieldNumber = 1;
  private string tagName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TagName {
    get { return tagName_; }
    set {
      // CheckNotNull throws on null, which keeps the non-null rule that GetHashCode,
      // InternalWriteTo and CalculateSize depend on.
      tagName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Members" field.</summary>
  public const int MembersFieldNumber = 2;
  private string members_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string Members {
    get { return members_; }
    set {
      members_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetTagValuesRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetTagValuesRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String != compares ordinally, and unknown fields take part in equality too, so two requests
    // differing only in unrecognised data are not equal.
    if (TagName != other.TagName) return false;
    if (Members != other.Members) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Only non-empty fields are XORed into the seed of 1, so an unset field and an empty one hash
    // the same, just as they compare equal.
    if (TagName.Length != 0) hash ^= TagName.GetHashCode();
    if (Members.Length != 0) hash ^= Members.GetHashCode();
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
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (TagName.Length != 0) {
      // 10 is (field 1 << 3) | wire type 2, the length-delimited type used for strings.
      output.WriteRawTag(10);
      output.WriteString(TagName);
    }
    if (Members.Length != 0) {
      // 18 is (field 2 << 3) | wire type 2.
      output.WriteRawTag(18);
      output.WriteString(Members);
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
      // Adds one tag byte plus the length prefix and the UTF-8 bytes; for "abc" this gives 1 + 1 +
      // 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagName);
    }
    if (Members.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Members);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetTagValuesRequest other) {
    if (other == null) {
      return;
    }
    // A field is copied only when it is non-empty, so merging a message with an empty field can
    // never clear a value already set here.
    if (other.TagName.Length != 0) {
      TagName = other.TagName;
    }
    if (other.Members.Length != 0) {
      Members = other.Members;
    }
    // Unknown fields from both messages are combined instead of being replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Existing values are not cleared first, so a field that is absent from the input keeps its
    // current value.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 when the input ends, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    // Wire type 4 marks the end of a group, so parsing of this message stops there.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Also catches fields 1 or 2 sent with an unexpected wire type, because their tags
          // differ from 10 and 18.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once, the last value read wins.
          TagName = input.ReadString();
          break;
        }
        case 18: {
          Members = input.ReadString();
          break;
        }
      }
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetTagValuesRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message by its position in the message list of the Tags reflection descriptor.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[71]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }
}

#endregion

}

#endregion Designer generated code
