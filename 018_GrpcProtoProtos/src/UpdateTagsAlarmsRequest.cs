/*
 * Defines a protobuf message that carries an alarm name, a list of UpdateTagProto entries, a
 * never-delete flag and a days-to-keep count. Writing goes from WriteTo into InternalWriteTo.
 * Parsing goes from Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches
 * on wire tags. Scalars left at their default (empty string, false, 0) are neither written nor
 * merged, so CalculateSize must stay in step with InternalWriteTo. Tags that are not recognised
 * are kept in _unknownFields and written back out, so they survive a round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

#pragma warning disable 1591, 0612, 3021
namespace GrpcProto.Protos {
#region Messages
public sealed class UpdateTagsAlarmsRequest : pb::IMessage<UpdateTagsAlarmsRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// A single shared parser; each parse builds a new instance with the parameterless constructor
  /// and then merges the input into it.
  /// </summary>
  private static readonly pb::MessageParser<UpdateTagsAlarmsRequest> _parser = new pb::MessageParser<UpdateTagsAlarmsRequest>(() => new UpdateTagsAlarmsRequest());
  /// <summary>
  /// Stays null until an unrecognised tag is read; it is copied, compared, hashed, sized and
  /// written along with the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public static pb::MessageParser<UpdateTagsAlarmsRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public static pbr::MessageDescriptor Descriptor {
    // Looks the type up by position, as the eleventh message in the Alarms file descriptor, so it
    // depends on the order of declarations there.
    get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[10]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public UpdateTagsAlarmsRequest() {
    // Starting at the empty proto3 default keeps AlarmName non-null, so the Length checks below
    // cannot throw.
    alarmName_ = "";
    tags_ = new pbc::RepeatedField<global::GrpcProto.Protos.UpdateTagProto>();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public UpdateTagsAlarmsRequest(UpdateTagsAlarmsRequest other) : this() {
    alarmName_ = other.alarmName_;
    // The copy gets its own list, so adding or removing entries on it leaves the original's list
    // unchanged.
    tags_ = other.tags_.Clone();
    neverDelete_ = other.neverDelete_;
    daysToKeep_ = other.daysToKeep_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public UpdateTagsAlarmsRequest Clone() {
    return new UpdateTagsAlarmsRequest(this);
  }

  /// <summary>Field number for the "alarmName" field.</summary>
  public const int AlarmNameFieldNumber = 1;
  private string alarmName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public string AlarmName {
    get { return alarmName_; }
    set {
      // Null is rejected with an exception; an empty string is allowed and means the field is
      // omitted on the wire.
      alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "tags" field.</summary>
  public const int TagsFieldNumber = 2;
  /// <summary>
  /// The tag 18 is (2 &lt;&lt; 3) | 2, field 2 with the length-delimited wire type that embedded
  /// messages use.
  /// </summary>
  private static readonly pb::FieldCodec<global::GrpcProto.Protos.UpdateTagProto> _repeated_tags_codec
      = pb::FieldCodec.ForMessage(18, global::GrpcProto.Protos.UpdateTagProto.Parser);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers change its contents instead of
  /// replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::GrpcProto.Protos.UpdateTagProto> tags_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public pbc::RepeatedField<global::GrpcProto.Protos.UpdateTagProto> Tags {
    get { return tags_; }
  }

  /// <summary>Field number for the "neverDelete" field.</summary>
  public const int NeverDeleteFieldNumber = 3;
  private bool neverDelete_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public bool NeverDelete {
    get { return neverDelete_; }
    set {
      neverDelete_ = value;
    }
  }

  /// <summary>Field number for the "daysToKeep" field.</summary>
  public const int DaysToKeepFieldNumber = 4;
  private int daysToKeep_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public int DaysToKeep {
    get { return daysToKeep_; }
    set {
      daysToKeep_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public override bool Equals(object other) {
    return Equals(other as UpdateTagsAlarmsRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public bool Equals(UpdateTagsAlarmsRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings compare by value; an empty name equals an unset one.
    if (AlarmName != other.AlarmName) return false;
    // The repeated field compares element by element, in order.
    if(!tags_.Equals(other.tags_)) return false;
    if (NeverDelete != other.NeverDelete) return false;
    if (DaysToKeep != other.DaysToKeep) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public override int GetHashCode() {
    int hash = 1;
    // Fields at their default are skipped, matching how they are left off the wire; the parts are
    // combined by XOR onto a seed of 1.
    if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
    hash ^= tags_.GetHashCode();
    if (NeverDelete != false) hash ^= NeverDelete.GetHashCode();
    if (DaysToKeep != 0) hash ^= DaysToKeep.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // The tag 10 is (1 << 3) | 2, field 1 as length-delimited.
    if (AlarmName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(AlarmName);
    }
    // Each entry is written with tag 18 and a length prefix; an empty list writes nothing.
    tags_.WriteTo(ref output, _repeated_tags_codec);
    if (NeverDelete != false) {
      // The tag 24 is (3 << 3) | 0, field 3 as a varint; tag 32 below is field 4 the same way.
      output.WriteRawTag(24);
      output.WriteBool(NeverDelete);
    }
    if (DaysToKeep != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(DaysToKeep);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public int CalculateSize() {
    int size = 0;
    if (AlarmName.Length != 0) {
      // One tag byte plus the length prefix and the UTF-8 bytes; for example "A1" gives 1 + 1 + 2
      // = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
    }
    size += tags_.CalculateSize(_repeated_tags_codec);
    if (NeverDelete != false) {
      // One byte for the tag and one for the bool value.
      size += 1 + 1;
    }
    if (DaysToKeep != 0) {
      // Varint size grows with the value: 30 gives 1 + 1 = 2, 300 gives 1 + 2 = 3, and a negative
      // value takes 10 bytes after the tag.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaysToKeep);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public void MergeFrom(UpdateTagsAlarmsRequest other) {
    // Merging null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field to "", false or 0.
    if (other.AlarmName.Length != 0) {
      AlarmName = other.AlarmName;
    }
    // Entries are appended after the existing ones, not replaced.
    tags_.Add(other.tags_);
    if (other.NeverDelete != false) {
      NeverDelete = other.NeverDelete;
    }
    if (other.DaysToKeep != 0) {
      DaysToKeep = other.DaysToKeep;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", "3.19.2")]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any other tag, including a known field sent with an unexpected wire type, is stored in
          // _unknownFields instead of being dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Goes through the setter's null check; when a field repeats in the input, the last
          // value wins.
          AlarmName = input.ReadString();
          break;
        }
        case 18: {
          // Each occurrence of tag 18 adds one entry, so entries split across the input accumulate
          // in order.
          tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
          break;
        }
        case 24: {
          NeverDelete = input.ReadBool();
          break;
        }
        case 32: {
          DaysToKeep = input.ReadInt32();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
