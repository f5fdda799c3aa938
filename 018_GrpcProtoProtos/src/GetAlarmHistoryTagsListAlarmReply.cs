/*
 * Protobuf message that carries one repeated list of strings (field 1, TagsAlarm) plus any
 * unrecognized fields read from the wire. Encoding goes from WriteTo through
 * CodedOutputStream.WriteRawMessage back into InternalWriteTo. Decoding goes from
 * MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom, which appends strings
 * to the list. Equality, hashing, cloning and merging all consider both the list and the preserved
 * unknown fields, so a message round-trips without losing data it does not understand.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  /// <summary>
  ///Ответ. 
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class GetAlarmHistoryTagsListAlarmReply : pb::IMessage<GetAlarmHistoryTagsListAlarmReply>
      , pb::IBufferMessage
      {
    /// <summary>
    /// One shared parser for all callers; the factory lambda gives each parse a fresh empty
    /// instance to fill.
    /// </summary>
    private static readonly pb::MessageParser<GetAlarmHistoryTagsListAlarmReply> _parser = new pb::MessageParser<GetAlarmHistoryTagsListAlarmReply>(() => new GetAlarmHistoryTagsListAlarmReply());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, which is why every use below
    /// checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetAlarmHistoryTagsListAlarmReply> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position 37 in the message list of the AlarmsReflection file descriptor.
      get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[37]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAlarmHistoryTagsListAlarmReply() {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAlarmHistoryTagsListAlarmReply(GetAlarmHistoryTagsListAlarmReply other) : this() {
      // The list is cloned so the copy and the source can be changed independently.
      tagsAlarm_ = other.tagsAlarm_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAlarmHistoryTagsListAlarmReply Clone() {
      return new GetAlarmHistoryTagsListAlarmReply(this);
    }

    /// <summary>Field number for the "TagsAlarm" field.</summary>
    public const int TagsAlarmFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left by three bits, ORed with wire type 2
    /// (length-delimited): 1*8+2 = 10.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_tagsAlarm_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and never null; callers change the contents through TagsAlarm, which has no setter.
    /// </summary>
    private readonly pbc::RepeatedField<string> tagsAlarm_ = new pbc::RepeatedField<string>();
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> TagsAlarm {
      get { return tagsAlarm_; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetAlarmHistoryTagsListAlarmReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetAlarmHistoryTagsListAlarmReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are compared element by element in order, so ["a","b"] and ["b","a"] are not
      // equal.
      if(!tagsAlarm_.Equals(other.tagsAlarm_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Folds the list hash into a seed of 1 with XOR; unknown fields contribute only when
      // present.
      hash ^= tagsAlarm_.GetHashCode();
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
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each string is written as its own tag-10 record, in list order; an empty list writes
      // nothing.
      tagsAlarm_.WriteTo(ref output, _repeated_tagsAlarm_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each element costs one tag byte, a length varint and its UTF-8 bytes, so "ab" adds 1+1+2 =
      // 4.
      size += tagsAlarm_.CalculateSize(_repeated_tagsAlarm_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetAlarmHistoryTagsListAlarmReply other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Appends rather than replaces, so merging ["x"] into ["a"] gives ["a","x"].
      tagsAlarm_.Add(other.tagsAlarm_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom below.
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
            // Any tag other than 10 is stored in the unknown field set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each string read is appended, so repeated records and repeated merges accumulate.
            tagsAlarm_.AddEntriesFrom(ref input, _repeated_tagsAlarm_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
