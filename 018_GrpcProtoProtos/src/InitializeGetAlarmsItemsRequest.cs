/*
 * Holds a request that carries a list of alarm items, optional start and end timestamps and an
 * optional filter, and converts it to and from the protobuf binary format. Reading goes through
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each wire tag; writing
 * goes through WriteTo into InternalWriteTo. CalculateSize must predict exactly the bytes
 * InternalWriteTo emits, so the two must change together. Unrecognised fields are kept in
 * _unknownFields and written back out, so a round trip does not drop them.
 */
namespace GrpcProto.Protos {

  public sealed class InitializeGetAlarmsItemsRequest : Google.Protobuf.IMessage<InitializeGetAlarmsItemsRequest>, Google.Protobuf.IMessage, System.IEquatable<InitializeGetAlarmsItemsRequest>, Google.Protobuf.IDeepCloneable<InitializeGetAlarmsItemsRequest>, Google.Protobuf.IBufferMessage  {
    
    
    
    
    /// <summary>
    /// Shared parser whose factory builds an empty instance that parsing then fills in through
    /// MergeFrom.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<InitializeGetAlarmsItemsRequest> _parser = new Google.Protobuf.MessageParser<InitializeGetAlarmsItemsRequest>(() => new InitializeGetAlarmsItemsRequest());
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    public const int AlarmItemFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2, the length-delimited type, so each alarm item
    /// is encoded as its own tagged, length-prefixed record.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<AlarmItemProto> _repeated_payload_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, AlarmItemProto.Parser);
    /// <summary>
    /// Readonly and never null: the AlarmItem property has no setter, so callers add to or clear
    /// this list in place, and an empty list writes nothing.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<AlarmItemProto> alarmItem_ = new Google.Protobuf.Collections.RepeatedField<AlarmItemProto>();
    
    /// <summary>Field number for the "start" field.</summary>
    public const int StartFieldNumber = 2;
    /// <summary>
    /// Null means the start field is absent; it is then skipped on write, in size and in hashing.
    /// </summary>
    private Google.Protobuf.WellKnownTypes.Timestamp start_;
    
    /// <summary>Field number for the "end" field.</summary>
    public const int EndFieldNumber = 3;
    private Google.Protobuf.WellKnownTypes.Timestamp end_;
    
    /// <summary>Field number for the "filter" field.</summary>
    public const int FilterFieldNumber = 4;
    private AlarmHistFilterProto filter_;

    /// <summary>Gets the parser for this message type.</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public static Google.Protobuf.MessageParser<InitializeGetAlarmsItemsRequest> Parser { get { return _parser; } }
    /// <summary>Gets the descriptor for this message type.</summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
    // Looks up entry 0 of the message types in AlarmsReflection's file descriptor, so the position
    // of this message in that list matters.
    get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[0]; }
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
    get { return Descriptor; }
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public InitializeGetAlarmsItemsRequest() {
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public InitializeGetAlarmsItemsRequest(InitializeGetAlarmsItemsRequest other) : this() {
    // Each field is copied through its own Clone, and a null submessage stays null, so changing
    // the copy's nested messages does not touch the source.
    alarmItem_ = other.alarmItem_.Clone();
    start_ = other.start_ != null ? other.start_.Clone() : null;
    end_ = other.end_ != null ? other.end_.Clone() : null;
    filter_ = other.filter_ != null ? other.filter_.Clone() : null;
    _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public InitializeGetAlarmsItemsRequest Clone() {
    return new InitializeGetAlarmsItemsRequest(this);
  }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public Google.Protobuf.Collections.RepeatedField<AlarmItemProto> AlarmItem {
      get { return alarmItem_; }
    }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public Google.Protobuf.WellKnownTypes.Timestamp Start {
      get { return start_; }
      set {
        // No null check is made: assigning null clears the field, and it is then omitted from the
        // encoded output.
        start_ = value;
      }
    }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public Google.Protobuf.WellKnownTypes.Timestamp End {
      get { return end_; }
      set {
        end_ = value;
      }
    }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public AlarmHistFilterProto Filter {
      get { return filter_; }
      set {
        filter_ = value;
      }
    }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public override bool Equals(object other) {
    return Equals(other as InitializeGetAlarmsItemsRequest);
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public bool Equals(InitializeGetAlarmsItemsRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The list is compared element by element; object.Equals on the timestamps and filter treats
    // two nulls as equal and one null as unequal.
    if(!alarmItem_.Equals(other.alarmItem_)) return false;
    if (!object.Equals(Start, other.Start)) return false;
    if (!object.Equals(End, other.End)) return false;
    if (!object.Equals(Filter, other.Filter)) return false;
    return object.Equals(_unknownFields, other._unknownFields);
  }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public override int GetHashCode() {
    // XOR combines the parts, so the field order here does not change the result; absent
    // submessages add nothing, keeping the hash consistent with Equals.
    int hash = 1;
    hash ^= alarmItem_.GetHashCode();
    if (end_ != null) hash ^= End.GetHashCode();
    if (filter_ != null) hash ^= Filter.GetHashCode();
    if (start_ != null) hash ^= Start.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public override string ToString() { return Google.Protobuf.JsonFormatter.ToDiagnosticString(this); }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public void WriteTo(Google.Protobuf.CodedOutputStream output) { output.WriteRawMessage(this); }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
    // Fields go out in ascending field-number order: the list first, then tags 18, 26 and 34,
    // which are fields 2, 3 and 4 with wire type 2.
    alarmItem_.WriteTo(ref output, _repeated_payload_codec);
    if (start_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(Start);
    }
    if (end_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(End);
    }
    if (filter_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(Filter);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public int CalculateSize() {
    int size = 0;
    size += alarmItem_.CalculateSize(_repeated_payload_codec);
    if (start_ != null) {
      // Each tag here is below 128, so it takes one varint byte; ComputeMessageSize adds the
      // length prefix and the body, matching the WriteRawTag plus WriteMessage pair in
      // InternalWriteTo.
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Start);
    }
    if (end_ != null) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(End);
    }
    if (filter_ != null) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Filter);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public void MergeFrom(InitializeGetAlarmsItemsRequest other) {
    // A null source is ignored rather than raising an error.
    if (other == null) {
      return;
    }
    // Items are appended, not replaced: merging a two-item request into a three-item one leaves
    // five items.
    alarmItem_.Add(other.alarmItem_);
    if (other.start_ != null) {
      // An empty instance is created first so that the source's set subfields merge into it field
      // by field instead of the reference being shared.
      if (start_ == null) {
        Start = new Google.Protobuf.WellKnownTypes.Timestamp();
      }
      Start.MergeFrom(other.Start);
    }
    if (other.end_ != null) {
      if (end_ == null) {
        End = new Google.Protobuf.WellKnownTypes.Timestamp();
      }
      End.MergeFrom(other.End);
    }
    if (other.filter_ != null) {
      if (filter_ == null) {
        Filter = new AlarmHistFilterProto();
      }
      Filter.MergeFrom(other.Filter);
    }
    // Unknown fields from both messages are combined so neither side's unrecognised data is lost.
    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public void MergeFrom(Google.Protobuf.CodedInputStream input) { input.ReadRawMessage(this); }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; a message with no bytes
    // leaves every field unchanged.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not matched below, including a known field number sent with another wire type,
          // is stored as an unknown field rather than rejected.
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Each occurrence of tag 10 appends to the existing list, so items spread across several
          // records all end up in order.
          alarmItem_.AddEntriesFrom(ref input, _repeated_payload_codec);
          break;
        }
        case 18: {
          // If tag 18 appears twice, the second occurrence merges into the timestamp already read
          // instead of replacing it.
          if (start_ == null) {
            Start = new Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(Start);
          break;
        }
        case 26: {
          if (end_ == null) {
            End = new Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(End);
          break;
        }
        case 34: {
          // The same reuse applies to the filter, so repeated filter records are combined into one
          // instance.
          if (filter_ == null) {
            Filter = new AlarmHistFilterProto();
          }
          input.ReadMessage(Filter);
          break;
        }
      }
    }
  }
}
}
