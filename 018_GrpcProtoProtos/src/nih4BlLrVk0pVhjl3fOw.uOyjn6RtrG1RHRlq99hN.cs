/*
 * Represents a protobuf request message that carries an alarm name, a list of UpdateTagProto
 * entries, a never-delete flag and a days-to-keep count, and reads and writes them through the
 * Google.Protobuf buffer interfaces. Parsing enters through Parser or MergeFrom(CodedInputStream),
 * which hands control to InternalMergeFrom to dispatch on each wire tag. Writing goes from WriteTo
 * to InternalWriteTo. CalculateSize must count exactly the bytes InternalWriteTo emits. Scalar
 * fields at their default value are neither written nor counted, and unrecognized fields are kept
 * and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  ///Request an item update for given tags
  /// </summary>
  public sealed class UpdateTagsAlarmsRequest : pb::IMessage<UpdateTagsAlarmsRequest>, pb::IDeepCloneable<UpdateTagsAlarmsRequest>, pb::IBufferMessage
      
  {
    /// <summary>
    /// The factory makes an empty instance that the parser then fills by merging wire data into it.
    /// </summary>
    private static readonly pb::MessageParser<UpdateTagsAlarmsRequest> _parser = new pb::MessageParser<UpdateTagsAlarmsRequest>(() => new UpdateTagsAlarmsRequest());

    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so the null checks below skip
    /// the work for messages without such fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "AlarmName" field.</summary>
    public const int AlarmNameFieldNumber = 1;

    private string alarmName_;

    public const int TagsFieldNumber = 2;

    /// <summary>
    /// The tag is 18 because field 2 shifted left by three, plus wire type 2 for length-delimited
    /// data, gives 2*8+2.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.UpdateTagProto> _repeated_tags_codec = pb::FieldCodec.ForMessage<global::GrpcProto.Protos.UpdateTagProto>(18u, global::GrpcProto.Protos.UpdateTagProto.Parser);

    /// <summary>
    /// This list is assigned only in the constructors, and Tags hands out this same instance, so
    /// callers change the list in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.UpdateTagProto> tags_;

    public const int NeverDeleteFieldNumber = 3;

    private bool neverDelete_;

    public const int DaysToKeepFieldNumber = 4;

    private int daysToKeep_;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<UpdateTagsAlarmsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor { get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[10]; } }
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateTagsAlarmsRequest() {
      // Starting at an empty string lets the AlarmName.Length checks below run without a null
      // test.
      alarmName_ = "";
      tags_ = new pbc::RepeatedField<global::GrpcProto.Protos.UpdateTagProto>();
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateTagsAlarmsRequest(UpdateTagsAlarmsRequest other) : this() {
      alarmName_ = other.alarmName_;
      // The list is cloned so that the copy and the source do not share one list.
      tags_ = other.tags_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      neverDelete_ = other.neverDelete_;
      daysToKeep_ = other.daysToKeep_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UpdateTagsAlarmsRequest Clone() {
      return new UpdateTagsAlarmsRequest(this);
    }

    /// <summary>
    /// =====
    /// Name of Alarm
    /// =====
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string AlarmName {
      get { return alarmName_; }
      set {
        // Null is rejected, so AlarmName is never null and the Length checks stay valid.
        alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// =====
    /// tag info being requested
    /// =====
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public pbc::RepeatedField<global::GrpcProto.Protos.UpdateTagProto> Tags {
      // With no setter, callers replace the contents through the list's own methods, such as Add
      // and Clear.
      get { return tags_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool NeverDelete {
      get { return neverDelete_; }
      set {
        neverDelete_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int DaysToKeep {
      get { return daysToKeep_; }
      set {
        daysToKeep_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as UpdateTagsAlarmsRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(UpdateTagsAlarmsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if ((ReferenceEquals(other, this))) {
        return true;
      }
      if (AlarmName != other.AlarmName) return false;
      if(!tags_.Equals(other.tags_)) return false;
      if (NeverDelete != other.NeverDelete) return false;
      if (DaysToKeep != other.DaysToKeep) return false;
      // Unknown fields take part in equality, so two messages that differ only in unrecognized
      // data compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default value are skipped, which keeps the hash consistent with Equals for
      // messages that hold the same values.
      if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
      hash ^= tags_.GetHashCode();
      if (NeverDelete != false) hash ^= NeverDelete.GetHashCode();
      if (DaysToKeep != 0) hash ^= DaysToKeep.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (AlarmName.Length != 0) {
        // Tag 10 is field 1 with wire type 2, which is 1*8+2.
        output.WriteRawTag(10);
        output.WriteString(AlarmName);
      }
      // Each element is written with tag 18 and a length prefix, and an empty list writes nothing.
      tags_.WriteTo(ref output, _repeated_tags_codec);
      if (NeverDelete != false) {
        // Tag 24 is field 3 with wire type 0 for a varint, which is 3*8.
        output.WriteRawTag(24);
        output.WriteBool(NeverDelete);
      }
      if (DaysToKeep != 0) {
        // Tag 32 is field 4 as a varint, and a negative value takes ten bytes on the wire.
        output.WriteRawTag(32);
        output.WriteInt32(DaysToKeep);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (AlarmName.Length != 0) {
        // One tag byte plus the length prefix and the UTF-8 bytes, so "Hi" gives 1+1+2=4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
      }
      size += tags_.CalculateSize(_repeated_tags_codec);
      if (NeverDelete != false) {
        // One tag byte plus one byte for the encoded true.
        size += 2;
      }
      if (DaysToKeep != 0) {
        // One tag byte plus the varint, so 30 gives 1+1=2 and 300 gives 1+2=3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaysToKeep);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(UpdateTagsAlarmsRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to empty, false or
      // zero.
      if (other.AlarmName.Length != 0) {
        AlarmName = other.AlarmName;
      }
      // The other message's entries are appended after the existing ones, not substituted for
      // them.
      tags_.Add(other.tags_);
      if (other.NeverDelete != false) {
        NeverDelete = other.NeverDelete;
      }
      if (other.DaysToKeep != 0) {
        DaysToKeep = other.DaysToKeep;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Values already set stay in place unless the input carries that field, and repeated tags
      // append.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below goes here, including a known field number sent with a
            // different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the field appears more than once, the last occurrence wins.
            AlarmName = input.ReadString();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 adds entries to the list rather than replacing it.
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
}

#endregion Designer generated code
