/*
 * Holds a protobuf reply whose only declared content is an ordered list of strings, and gives it
 * cloning, equality, parsing, merging and serialization. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), both of which lead to InternalMergeFrom. Writing goes through
 * WriteTo into InternalWriteTo, and CalculateSize must add up exactly the bytes that
 * InternalWriteTo emits. Fields read from the wire that are not recognized are kept in
 * _unknownFields and written back after the list, so they survive a parse and re-serialize round
 * trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class GetHistoryTagsListReply : pb::IMessage<GetHistoryTagsListReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The shared parser builds each new message through the parameterless constructor, so
    /// OnConstruction runs for parsed messages as well.
    /// </summary>
    private static readonly pb::MessageParser<GetHistoryTagsListReply> _parser = new pb::MessageParser<GetHistoryTagsListReply>(() => new GetHistoryTagsListReply());
    /// <summary>
    /// This stays null until an unknown field is read or merged in, so the write, size and hash
    /// paths check for null instead of allocating.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetHistoryTagsListReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[38]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetHistoryTagsListReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetHistoryTagsListReply(GetHistoryTagsListReply other) : this() {
      // Cloning the list gives the copy its own list, so adding strings to either message
      // afterwards does not change the other.
      tagsHistory_ = other.tagsHistory_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetHistoryTagsListReply Clone() {
      return new GetHistoryTagsListReply(this);
    }

    /// <summary>Field number for the "tagsHistory" field.</summary>
    public const int TagsHistoryFieldNumber = 1;
    /// <summary>
    /// The tag value 10 combines field number 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3)
    /// | 2 = 10. It matches case 10 in InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagsHistory_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// The list is readonly and never null, so callers change its contents through TagsHistory but
    /// cannot replace it, and the equality, write and merge paths need no null check.
    /// </summary>
    private readonly pbc::RepeatedField<string> tagsHistory_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> TagsHistory {
      get { return tagsHistory_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetHistoryTagsListReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetHistoryTagsListReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are compared element by element in order, so the same strings in a different
      // order make two messages unequal.
      if(!tagsHistory_.Equals(other.tagsHistory_)) return false;
      // This two-argument call resolves to the static object.Equals, which treats two null
      // unknown-field sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= tagsHistory_.GetHashCode();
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
      // Each string is written as its own tag 10 followed by its length and its UTF-8 bytes. An
      // empty list writes nothing.
      tagsHistory_.WriteTo(ref output, _repeated_tagsHistory_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each element adds one tag byte, a varint length and its UTF-8 bytes. For example, a single
      // "ab" gives 1 + 1 + 2 = 4 bytes.
      size += tagsHistory_.CalculateSize(_repeated_tagsHistory_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetHistoryTagsListReply other) {
      if (other == null) {
        return;
      }
      // Merging appends rather than replaces, so merging {"a"} into {"b"} gives {"b", "a"}.
      tagsHistory_.Add(other.tagsHistory_);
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
            // Any other tag is kept as an unknown field, including field 1 arriving with a wire
            // type other than 2.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag 10 reads one string, so repeated occurrences accumulate in the order they
            // appear on the wire.
            tagsHistory_.AddEntriesFrom(ref input, _repeated_tagsHistory_codec);
            break;
          }
        }
      }
    }

  }
}

#endregion
