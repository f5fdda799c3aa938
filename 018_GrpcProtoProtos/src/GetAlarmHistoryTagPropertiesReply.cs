/*
 * Defines a protobuf reply message whose only declared content is an ordered list of strings,
 * field number 1, plus any unrecognized fields kept from parsed input. Parsing flows through the
 * static parser into InternalMergeFrom, and serialization flows through WriteTo into
 * InternalWriteTo. Those two methods share one wire tag. CalculateSize must agree with
 * InternalWriteTo byte for byte. Clone, Equals, GetHashCode and MergeFrom all cover both the
 * string list and the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class GetAlarmHistoryTagPropertiesReply : pb::IMessage<GetAlarmHistoryTagPropertiesReply>
      , pb::IBufferMessage
   {
    /// <summary>
    /// The parser creates an empty instance with the parameterless constructor and then merges the
    /// input bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<GetAlarmHistoryTagPropertiesReply> _parser = new pb::MessageParser<GetAlarmHistoryTagPropertiesReply>(() => new GetAlarmHistoryTagPropertiesReply());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so every user checks for null
    /// first; writing it back out preserves such fields across a round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetAlarmHistoryTagPropertiesReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[41]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetAlarmHistoryTagPropertiesReply() {
      // The list is created here and the property has no setter, so TagsAlarmProperties is never
      // null and callers change its contents rather than replace it.
      tagsAlarmProperties_ = new pbc::RepeatedField<string>();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetAlarmHistoryTagPropertiesReply(GetAlarmHistoryTagPropertiesReply other) : this() {
      // Cloning the list keeps the copy and the original from sharing one mutable list, so adding
      // to one does not affect the other.
      tagsAlarmProperties_ = other.tagsAlarmProperties_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAlarmHistoryTagPropertiesReply Clone() {
      return new GetAlarmHistoryTagPropertiesReply(this);
    }

    /// <summary>Field number for the "tagsAlarmProperties" field.</summary>
    public const int TagsAlarmPropertiesFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left three bits plus wire type 2 (length-delimited): 1*8+2
    /// = 10.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagsAlarmProperties_codec
        = pb::FieldCodec.ForString(10);
    private readonly pbc::RepeatedField<string> tagsAlarmProperties_;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> TagsAlarmProperties {
      get { return tagsAlarmProperties_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetAlarmHistoryTagPropertiesReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetAlarmHistoryTagPropertiesReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality is element by element in order, so ["a","b"] and ["b","a"] are unequal.
      if(!tagsAlarmProperties_.Equals(other.tagsAlarmProperties_)) return false;
      // The static object.Equals treats two null unknown-field sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= tagsAlarmProperties_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands control to InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each string is written as its own tag-10 record; an empty list writes nothing.
      tagsAlarmProperties_.WriteTo(ref output, _repeated_tagsAlarmProperties_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // The count includes a tag byte and a length prefix per element, e.g. "a" and "bc" give
      // (1+1+1)+(1+1+2) = 7 bytes.
      size += tagsAlarmProperties_.CalculateSize(_repeated_tagsAlarmProperties_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetAlarmHistoryTagPropertiesReply other) {
      if (other == null) {
        return;
      }
      // Merging appends rather than replaces and keeps duplicates, e.g. ["a"] merged with
      // ["a","b"] becomes ["a","a","b"].
      tagsAlarmProperties_.Add(other.tagsAlarmProperties_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is stored in the unknown-field set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Entries are appended to the existing list, so parsing into a message that already
            // has items adds to them.
            tagsAlarmProperties_.AddEntriesFrom(ref input, _repeated_tagsAlarmProperties_codec);
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
