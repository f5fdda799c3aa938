/*
 * Defines a protobuf message with three fields: a string (field 1), an int32 (field 2) and a
 * string-to-string map (field 3). Serialization goes through CodedOutputStream into
 * InternalWriteTo, which CalculateSize mirrors byte for byte, and parsing goes through
 * CodedInputStream into InternalMergeFrom, which dispatches on wire tags. Fields still at their
 * default (empty string, zero) are neither written, hashed nor merged. Tags the parser does not
 * recognize are kept in _unknownFields and written back out after the known fields, so a message
 * round-trips without loss.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed partial class SetValuesToTagPropertiesRequest : pb::IMessage<SetValuesToTagPropertiesRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// The shared parser builds a fresh empty instance through the parameterless constructor and then
  /// merges the input into it.
  /// </summary>
  private static readonly pb::MessageParser<SetValuesToTagPropertiesRequest> _parser = new pb::MessageParser<SetValuesToTagPropertiesRequest>(() => new SetValuesToTagPropertiesRequest());
  /// <summary>
  /// Stays null until an unrecognized tag is parsed or merged in, which is why every use below
  /// checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SetValuesToTagPropertiesRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[72]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetValuesToTagPropertiesRequest() {
    // Starting the string at empty rather than null lets the Length checks below run without null
    // guards, and the setter rejects null, so it stays non-null.
    vectorName_ = "";
    properties_ = new pbc::MapField<string, string>();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetValuesToTagPropertiesRequest(SetValuesToTagPropertiesRequest other) : this() {
    vectorName_ = other.vectorName_;
    index_ = other.index_;
    // The map is cloned so the copy and the original can be edited independently; strings are
    // immutable, so sharing them is harmless.
    properties_ = other.properties_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetValuesToTagPropertiesRequest Clone() {
    return new SetValuesToTagPropertiesRequest(this);
  }

  /// <summary>Field number for the "vectorName" field.</summary>
  public const int VectorNameFieldNumber = 1;
  private string vectorName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string VectorName {
    get { return vectorName_; }
    set {
      // Assigning null throws, which keeps the field non-null.
      vectorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 2;
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "properties" field.</summary>
  public const int PropertiesFieldNumber = 3;
  /// <summary>
  /// Each map entry is encoded as a nested message under tag 26 (field 3, length-delimited), with
  /// the key under tag 10 and the value under tag 18 inside the entry.
  /// </summary>
  private static readonly pbc::MapField<string, string>.Codec _map_properties_codec
      = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 26);
  private readonly pbc::MapField<string, string> properties_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::MapField<string, string> Properties {
    // There is no setter, so callers change the map's contents in place instead of replacing it.
    get { return properties_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SetValuesToTagPropertiesRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SetValuesToTagPropertiesRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared by value, and unknown fields are compared too, so two messages differing
    // only in unrecognized data are not equal.
    if (VectorName != other.VectorName) return false;
    if (Index != other.Index) return false;
    if (!Properties.Equals(other.Properties)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Default-valued scalars are skipped, so a message with VectorName "" and Index 0 hashes the
    // same as a new one with the same map.
    int hash = 1;
    if (VectorName.Length != 0) hash ^= VectorName.GetHashCode();
    if (Index != 0) hash ^= Index.GetHashCode();
    hash ^= Properties.GetHashCode();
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
    if (VectorName.Length != 0) {
      // Tag 10 is field 1 with the length-delimited wire type, following the protobuf (field << 3)
      // | wire-type rule.
      output.WriteRawTag(10);
      output.WriteString(VectorName);
    }
    if (Index != 0) {
      // Tag 16 is field 2 with the varint wire type.
      output.WriteRawTag(16);
      output.WriteInt32(Index);
    }
    // The map writes one tagged entry per key-value pair, and an empty map writes nothing.
    properties_.WriteTo(ref output, _map_properties_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (VectorName.Length != 0) {
      // The 1 counts the one-byte tag. For example, "ab" adds 1 + (1 length byte + 2) = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(VectorName);
    }
    if (Index != 0) {
      // For example, Index 300 encodes as a two-byte varint, adding 1 + 2 = 3, while any negative
      // value takes ten varint bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    size += properties_.CalculateSize(_map_properties_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SetValuesToTagPropertiesRequest other) {
    if (other == null) {
      return;
    }
    // An empty string or zero in the source is taken as unset and does not overwrite this
    // message's value.
    if (other.VectorName.Length != 0) {
      VectorName = other.VectorName;
    }
    if (other.Index != 0) {
      Index = other.Index;
    }
    properties_.Add(other.properties_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom, so fields read here are merged into the current
    // values rather than replacing the whole message.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 when the input is exhausted, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognized tags are stored rather than dropped so that WriteTo can emit them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A repeated field 1 in the input overwrites the earlier value, so the last one read
          // wins.
          VectorName = input.ReadString();
          break;
        }
        case 16: {
          Index = input.ReadInt32();
          break;
        }
        case 26: {
          // Each tag-26 occurrence carries a single entry, so the map grows as entries arrive
          // throughout the input.
          properties_.AddEntriesFrom(ref input, _map_properties_codec);
          break;
        }
      }
    }
  }
}

#endregion

}
#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
