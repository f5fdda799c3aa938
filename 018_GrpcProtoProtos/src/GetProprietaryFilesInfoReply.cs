/*
 * Holds a protobuf reply that carries three string-to-int64 maps, alarms, events and history, and
 * converts it to and from the wire format. Serialization goes through WriteTo, which hands off to
 * InternalWriteTo; parsing goes through MergeFrom(CodedInputStream), which hands off to
 * InternalMergeFrom. Each map has its own codec, and that codec is shared by writing, size
 * calculation and parsing, so the three always agree on tags. Fields the parser does not recognise
 * are kept in _unknownFields, which are written back out, compared and merged alongside the maps.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed partial class GetProprietaryFilesInfoReply : pb::IMessage<GetProprietaryFilesInfoReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers, and its factory gives each parse a fresh empty
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<GetProprietaryFilesInfoReply> _parser = new pb::MessageParser<GetProprietaryFilesInfoReply>(() => new GetProprietaryFilesInfoReply());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetProprietaryFilesInfoReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Fetches this message's descriptor by its position in the shared reflection class's list of
      // message types.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[50]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetProprietaryFilesInfoReply() {
      // Partial hook; it does nothing unless another part of the class supplies a body.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetProprietaryFilesInfoReply(GetProprietaryFilesInfoReply other) : this() {
      // Cloning each map gives the copy its own collections, so adding to or removing from one
      // message's maps never changes the other's.
      alarmsItems_ = other.alarmsItems_.Clone();
      eventsItems_ = other.eventsItems_.Clone();
      historyItems_ = other.historyItems_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetProprietaryFilesInfoReply Clone() {
      return new GetProprietaryFilesInfoReply(this);
    }

    /// <summary>Field number for the "alarms_items" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int AlarmsItemsFieldNumber = 1;
    /// <summary>
    /// Wire tag 10 is (1 &lt;&lt; 3) | 2, meaning field 1, length-delimited. Inside each entry the
    /// key uses tag 10 (field 1, string) and the value uses tag 16, which is (2 &lt;&lt; 3) | 0,
    /// meaning field 2, varint, with a default of 0.
    /// </summary>
    private static readonly pbc::MapField<string, long>.Codec _map_alarmsItems_codec
        = new pbc::MapField<string, long>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForInt64(16, 0L), 10);
    /// <summary>
    /// The field is readonly and exposed only through a getter, so callers change the map's
    /// contents but never replace the map itself.
    /// </summary>
    private readonly pbc::MapField<string, long> alarmsItems_ = new pbc::MapField<string, long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<string, long> AlarmsItems {
      get { return alarmsItems_; }
    }

    /// <summary>Field number for the "events_items" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int EventsItemsFieldNumber = 2;
    /// <summary>
    /// Same entry layout as the alarms codec, but the outer tag is 18, which is (2 &lt;&lt; 3) | 2,
    /// meaning field 2.
    /// </summary>
    private static readonly pbc::MapField<string, long>.Codec _map_eventsItems_codec
        = new pbc::MapField<string, long>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForInt64(16, 0L), 18);
    private readonly pbc::MapField<string, long> eventsItems_ = new pbc::MapField<string, long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<string, long> EventsItems {
      get { return eventsItems_; }
    }

    /// <summary>Field number for the "history_items" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int HistoryItemsFieldNumber = 3;
    /// <summary>
    /// Same entry layout again, with outer tag 26, which is (3 &lt;&lt; 3) | 2, meaning field 3.
    /// </summary>
    private static readonly pbc::MapField<string, long>.Codec _map_historyItems_codec
        = new pbc::MapField<string, long>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForInt64(16, 0L), 26);
    private readonly pbc::MapField<string, long> historyItems_ = new pbc::MapField<string, long>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<string, long> HistoryItems {
      get { return historyItems_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-reply object becomes null through the as cast, so the typed overload returns false
      // for it.
      return Equals(other as GetProprietaryFilesInfoReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetProprietaryFilesInfoReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Map equality compares entries by key and value rather than by insertion order, so two maps
      // that hold the same pairs compare equal.
      if (!AlarmsItems.Equals(other.AlarmsItems)) return false;
      if (!EventsItems.Equals(other.EventsItems)) return false;
      if (!HistoryItems.Equals(other.HistoryItems)) return false;
      // The static Equals returns true when both unknown-field sets are null, so two messages with
      // no unknown fields still match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash mixes all three maps and the unknown fields by XOR, which keeps it consistent
      // with Equals.
      int hash = 1;
      hash ^= AlarmsItems.GetHashCode();
      hash ^= EventsItems.GetHashCode();
      hash ^= HistoryItems.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as diagnostic JSON for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the message to the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Maps are written in field-number order, and an empty map writes nothing.
      alarmsItems_.WriteTo(ref output, _map_alarmsItems_codec);
      eventsItems_.WriteTo(ref output, _map_eventsItems_codec);
      historyItems_.WriteTo(ref output, _map_historyItems_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must add up exactly the same parts that InternalWriteTo writes, because callers use this
      // size for length prefixes and buffer sizing.
      int size = 0;
      size += alarmsItems_.CalculateSize(_map_alarmsItems_codec);
      size += eventsItems_.CalculateSize(_map_eventsItems_codec);
      size += historyItems_.CalculateSize(_map_historyItems_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetProprietaryFilesInfoReply other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      alarmsItems_.Add(other.alarmsItems_);
      eventsItems_.Add(other.eventsItems_);
      historyItems_.Add(other.historyItems_);
      // Unknown fields from both messages are combined, and the result stays null if neither
      // message had any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads and merges into the current contents rather than clearing them first, so parsing
      // into a message that already has data adds to it.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 once the end of this message's input is reached, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than the three map tags, including a known field number sent with a
            // different wire type, is kept as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each occurrence of tag 10 carries one map entry. If a key appears more than once,
            // the later entry's value replaces the earlier one.
            alarmsItems_.AddEntriesFrom(ref input, _map_alarmsItems_codec);
            break;
          }
          case 18: {
            // Decodes one events entry with the same key and value layout.
            eventsItems_.AddEntriesFrom(ref input, _map_eventsItems_codec);
            break;
          }
          case 26: {
            // Decodes one history entry; all three maps share the same entry codecs for key and
            // value.
            historyItems_.AddEntriesFrom(ref input, _map_historyItems_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
