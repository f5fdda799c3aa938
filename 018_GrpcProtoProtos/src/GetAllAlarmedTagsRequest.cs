/*
 * Defines a protobuf message that carries an optional start timestamp, a repeated list of
 * alarm-type strings and an integer state, along with the parsing, serialization, cloning, merging
 * and equality code that the Google.Protobuf runtime calls. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which hands off to InternalMergeFrom. Writing enters through
 * WriteTo, which reaches InternalWriteTo, and CalculateSize must agree byte for byte with what
 * InternalWriteTo emits. Fields at their default (null timestamp, empty list, zero state) are left
 * off the wire, and unrecognized fields are kept in _unknownFields so they survive a round trip.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
// ***************************
// ** GetAllAlarmedTagsRequest **
// ***************************
namespace GrpcProto.Protos
{
  public sealed class GetAllAlarmedTagsRequest : pb::IMessage<GetAllAlarmedTagsRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds a fresh empty message for each parse, which is then
    /// filled through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetAllAlarmedTagsRequest> _parser = new pb::MessageParser<GetAllAlarmedTagsRequest>(() => new GetAllAlarmedTagsRequest());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetAllAlarmedTagsRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the schema up by position in the reflection data's message list, so this index has
      // to stay in step with the order of messages there.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[46]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAllAlarmedTagsRequest() {
      alarmTypes_ = new pbc::RepeatedField<string>();
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAllAlarmedTagsRequest(GetAllAlarmedTagsRequest other) : this() {
      // Deep copy: the timestamp and the list are cloned rather than shared, so editing the copy
      // leaves the source untouched, and a null timestamp stays null.
      startDate_ = other.startDate_ != null ? other.startDate_.Clone() : null;
      alarmTypes_ = other.alarmTypes_.Clone();
      state_ = other.state_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetAllAlarmedTagsRequest Clone() {
      return new GetAllAlarmedTagsRequest(this);
    }

    public const int StartDateFieldNumber = 1;
    private Google.Protobuf.WellKnownTypes.Timestamp startDate_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Google.Protobuf.WellKnownTypes.Timestamp StartDate {
      get { return startDate_; }
      set {
        startDate_ = value;
      }
    }

    public const int AlarmTypesFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_alarmTypes_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// Readonly and exposed without a setter, so callers can change the list's contents but can
    /// never replace it or set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<string> alarmTypes_ = new pbc::RepeatedField<string>();
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> AlarmTypes {
      get { return alarmTypes_; }
    }

    public const int StateFieldNumber = 3;
    private int state_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetAllAlarmedTagsRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetAllAlarmedTagsRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null timestamps as equal, and the list comparison checks elements
      // in order.
      if (!object.Equals(StartDate, other.StartDate)) return false;
      if(!alarmTypes_.Equals(other.alarmTypes_)) return false;
      if (State != other.State) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // State is mixed in only when nonzero and the timestamp only when set, so fields left at
      // their default do not change the hash.
      int hash = 1;
      if (startDate_ != null) hash ^= StartDate.GetHashCode();
      hash ^= alarmTypes_.GetHashCode();
      if (State != 0) hash ^= State.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (startDate_ != null) {
        // Tag 10 is field 1 (8) plus wire type 2; the timestamp is written with a length prefix,
        // or omitted entirely while null.
        output.WriteRawTag(10);
        output.WriteMessage(StartDate);
      }
      alarmTypes_.WriteTo(ref output, _repeated_alarmTypes_codec);
      // A zero state is not written and still reads back as 0. Tag 24 is field 3 (24) with varint
      // wire type 0.
      if (State != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(State);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (startDate_ != null) {
        // The 1 counts the tag, which is below 128 and fits in one varint byte; ComputeMessageSize
        // includes the length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StartDate);
      }
      size += alarmTypes_.CalculateSize(_repeated_alarmTypes_codec);
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(State);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetAllAlarmedTagsRequest other) {
      if (other == null) {
        return;
      }
      // An incoming timestamp is merged into the existing one rather than replacing it, and an
      // empty one is created first if none exists.
      if (other.startDate_ != null) {
        if (startDate_ == null) {
          StartDate = new Google.Protobuf.WellKnownTypes.Timestamp();
        }
        StartDate.MergeFrom(other.StartDate);
      }
      // Entries are appended, so merging a request with two alarm types into one with one alarm
      // type leaves three.
      alarmTypes_.Add(other.alarmTypes_);
      // A zero in other cannot clear a nonzero state here, because zero is treated the same as
      // unset.
      if (other.State != 0) {
        State = other.State;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of this message's data, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags with no case below are stored rather than dropped, so InternalWriteTo writes
            // them back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once on the wire, each later occurrence merges into the
            // timestamp already read.
            if (startDate_ == null) {
              StartDate = new Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(StartDate);
            break;
          }
          case 18: {
            // Each occurrence of tag 18 appends its string to the list.
            alarmTypes_.AddEntriesFrom(ref input, _repeated_alarmTypes_codec);
            break;
          }
          case 24: {
            // A later occurrence of field 3 overwrites an earlier one, so the last value read
            // wins.
            State = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}
