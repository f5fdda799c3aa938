/*
 * A protobuf message with one string field, AlarmName (field 1), and support for copying, equality
 * and binary encoding. New instances start with an empty name, and the setter rejects null.
 * Parsing goes through MergeFrom(CodedInputStream) into InternalMergeFrom: tag 10 fills AlarmName
 * and every other field is kept in _unknownFields. WriteTo, CalculateSize, Equals and GetHashCode
 * all include those unknown fields, so unrecognized data survives a round trip. An empty name
 * counts as unset, so it is not written, sized, hashed or merged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class GetAlarmHistoryTagsListAlarmRequest : pb::IMessage<GetAlarmHistoryTagsListAlarmRequest>, pb::IBufferMessage {
    /// <summary>
    /// The shared parser builds each instance with the parameterless constructor, so a parsed
    /// message starts with an empty name before any fields are read.
    /// </summary>
    private static readonly pb::MessageParser<GetAlarmHistoryTagsListAlarmRequest> _parser = new pb::MessageParser<GetAlarmHistoryTagsListAlarmRequest>(() => new GetAlarmHistoryTagsListAlarmRequest());
    /// <summary>
    /// Holds fields whose tags this type does not know. It stays null until one is read or merged,
    /// which is why every use checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetAlarmHistoryTagsListAlarmRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up position 12 in AlarmsReflection's message list, so this type's descriptor depends
      // on that ordering.
      get { return AlarmsReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAlarmHistoryTagsListAlarmRequest() {
      OnConstruction();
      // The unset default is an empty string, not null, so the Length checks elsewhere never meet
      // a null name.
      alarmName_ = "";
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAlarmHistoryTagsListAlarmRequest(GetAlarmHistoryTagsListAlarmRequest other) : this() {
      alarmName_ = other.alarmName_;
      // Clones the unknown-field set so the copy does not share it with the source. Strings are
      // immutable, so the name needs no copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAlarmHistoryTagsListAlarmRequest Clone() {
      return new GetAlarmHistoryTagsListAlarmRequest(this);
    }

    public const int AlarmNameFieldNumber = 1;
    private string alarmName_;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string AlarmName {
      get { return alarmName_; }
      set {
        // CheckNotNull throws on null, which keeps the rule that the name is never null.
        alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetAlarmHistoryTagsListAlarmRequest);
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetAlarmHistoryTagsListAlarmRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the names ordinally, then requires the unknown fields to match too. Two messages
      // with the same name but different unrecognized data are therefore unequal.
      if (AlarmName != other.AlarmName) return false;
      return Equals(_unknownFields, other._unknownFields);
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Skips an empty name, so a default message with no unknown fields hashes to 1.
      if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (AlarmName.Length != 0) {
        // Tag 10 encodes field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(AlarmName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
	
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (AlarmName.Length != 0) {
        // Adds one byte for the tag plus the length-prefixed UTF-8 size. For example, "High" adds
        // 1 + (1 + 4) = 6 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetAlarmHistoryTagsListAlarmRequest other) {
      if (other == null) {
        return;
      }
      // Only a non-empty incoming name overwrites, so merging a default message leaves the current
      // name unchanged.
      if (other.AlarmName.Length != 0) {
        AlarmName = other.AlarmName;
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are kept rather than dropped. This includes field 1 sent with a
            // different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            AlarmName = input.ReadString();
            break;
          }
        }
      }
    }
  }
}
#endregion
