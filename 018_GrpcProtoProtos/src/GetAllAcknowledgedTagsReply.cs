/*
 * Holds a reply message that carries a list of tag-name strings, and reads, writes, copies, merges
 * and compares it in the protobuf wire format. Parsing goes through MergeFrom(CodedInputStream)
 * into InternalMergeFrom. That step appends each field-1 string to tagNames_ and keeps any other
 * field in _unknownFields. Writing goes through WriteTo into InternalWriteTo, which emits the
 * strings and then the kept unknown fields. CalculateSize, Equals and GetHashCode cover the same
 * two pieces of state, so unknown fields survive a round trip and count toward equality.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages
public sealed class GetAllAcknowledgedTagsReply : pb::IMessage<GetAllAcknowledgedTagsReply>
    , pb::IBufferMessage
{
  #region Fields
  /// <summary>
  /// Stays null until a field with an unrecognised tag is read or merged, and every user checks for
  /// null before touching it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>Field number for the "tag_names" field.</summary>
  public const int TagNamesFieldNumber = 1;
  /// <summary>
  /// The tag is field number 1 shifted left three bits, combined with wire type 2
  /// (length-delimited): 1&lt;&lt;3 | 2 = 10, the same value InternalMergeFrom matches.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_tagNames_codec
      = pb::FieldCodec.ForString(10);
  /// <summary>
  /// Readonly, so TagNames always hands out this one list; callers change it in place and cannot
  /// replace it.
  /// </summary>
  private readonly pbc::RepeatedField<string> tagNames_ = new pbc::RepeatedField<string>();
  #endregion

  #region Static & Constructor
  /// <summary>
  /// The factory makes an empty message that the parser then fills through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<GetAllAcknowledgedTagsReply> _parser = new pb::MessageParser<GetAllAcknowledgedTagsReply>(() => new GetAllAcknowledgedTagsReply());
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GetAllAcknowledgedTagsReply> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by its position in the file-level message list, so that
    // position must match the schema order.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[198]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetAllAcknowledgedTagsReply() {
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetAllAcknowledgedTagsReply(GetAllAcknowledgedTagsReply other) : this() {
    // Cloning gives the copy its own list, so later edits to either message do not affect the
    // other.
    tagNames_ = other.tagNames_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetAllAcknowledgedTagsReply Clone() {
    return new GetAllAcknowledgedTagsReply(this);
  }
  #endregion

  #region Properties
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> TagNames {
    get { return tagNames_; }
  }

  #endregion

  #region Equals
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetAllAcknowledgedTagsReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetAllAcknowledgedTagsReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares elements in order, so the same names in a different order
    // make the messages unequal.
    if(!tagNames_.Equals(other.tagNames_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping a null unknown-field set keeps the hash consistent with Equals, where two null sets
    // compare equal.
    hash ^= tagNames_.GetHashCode();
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
    // Each string is written as its own tag-10 record, and an empty list writes nothing.
    tagNames_.WriteTo(ref output, _repeated_tagNames_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    // Must count exactly what InternalWriteTo emits, because length-prefixed framing of this
    // message relies on this size.
    size += tagNames_.CalculateSize(_repeated_tagNames_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetAllAcknowledgedTagsReply other) {
    if (other == null) {
      return;
    }
    // Appends rather than replaces, so merging a reply holding ["a"] into one holding ["b"] yields
    // ["b","a"].
    tagNames_.Add(other.tagNames_);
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
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised fields are kept rather than dropped, so serialising the message again
          // preserves them.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // AddEntriesFrom appends, so tag-10 entries spread across the input all accumulate in
          // order.
          tagNames_.AddEntriesFrom(ref input, _repeated_tagNames_codec);
          break;
        }
      }
    }
  }

  #endregion

}

#endregion Messages
}

#endregion Designer generated code
