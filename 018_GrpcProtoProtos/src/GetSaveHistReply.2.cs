/*
 * A protobuf message that carries a repeated string field "config" (field 1) and a bool "hasError"
 * (field 2). Parsing goes through Parser into InternalMergeFrom, which reads tag by tag.
 * Serialization goes through WriteTo into InternalWriteTo, and CalculateSize must report the same
 * byte count that InternalWriteTo writes. Tags it does not recognize are kept in _unknownFields,
 * so they are written back out and also count in equality and hashing.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class GetSaveHistReply : pb::IMessage<GetSaveHistReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// Each parse creates a new empty instance and merges the input bytes into it.
  /// </summary>
  private static readonly pb::MessageParser<GetSaveHistReply> _parser = new pb::MessageParser<GetSaveHistReply>(() => new GetSaveHistReply());
  /// <summary>
  /// Stays null until an unknown tag is read or merged in, so every use first checks for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<GetSaveHistReply> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message by its position in the descriptor's message-type list, so that
    // position has to match the declaration order in the generated reflection data.
    get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[206]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetSaveHistReply() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetSaveHistReply(GetSaveHistReply other) : this() {
    // Cloning the list gives the copy its own list, so adding to one message's Config does not
    // change the other's.
    config_ = other.config_.Clone();
    hasError_ = other.hasError_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public GetSaveHistReply Clone() {
    return new GetSaveHistReply(this);
  }

  /// <summary>Field number for the "config" field.</summary>
  public const int ConfigFieldNumber = 1;
  /// <summary>
  /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2, the length-delimited type used for strings.
  /// </summary>
  private static readonly pb::FieldCodec<string> _repeated_config_codec
      = pb::FieldCodec.ForString(10);
  /// <summary>
  /// Readonly and never null, and Config has no setter, so callers change this list in place.
  /// </summary>
  private readonly pbc::RepeatedField<string> config_ = new pbc::RepeatedField<string>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<string> Config {
    get { return config_; }
  }

  /// <summary>Field number for the "hasError" field.</summary>
  public const int HasErrorFieldNumber = 2;
  /// <summary>
  /// False is the proto3 default, and a false value is never written to the wire.
  /// </summary>
  private bool hasError_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool HasError {
    get { return hasError_; }
    set {
      hasError_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as GetSaveHistReply);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(GetSaveHistReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Lists are equal only if they hold the same strings in the same order.
    if(!config_.Equals(other.config_)) return false;
    if (HasError != other.HasError) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= config_.GetHashCode();
    // Only a true value changes the hash, the same way only a true value is serialized.
    if (HasError) hash ^= HasError.GetHashCode();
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
    // Writes each string with tag 10 and a length prefix. An empty list writes nothing.
    config_.WriteTo(ref output, _repeated_config_codec);
    if (HasError) {
      // Tag 16 is (field 2 << 3) | wire type 0, the varint type.
      output.WriteRawTag(16);
      output.WriteBool(HasError);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    size += config_.CalculateSize(_repeated_config_codec);
    if (HasError) {
      // One byte for tag 16 and one byte for the bool varint. For example, Config ["ab"] with
      // HasError true takes (1 tag + 1 length + 2 chars) + 2 = 6 bytes.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(GetSaveHistReply other) {
    if (other == null) {
      return;
    }
    // Appends the other message's entries instead of replacing them, so merging ["a"] into ["b"]
    // gives ["b","a"].
    config_.Add(other.config_);
    // A false in other cannot clear a true here, because false cannot be told apart from an absent
    // field.
    if (other.HasError != false) {
      HasError = other.HasError;
    }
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
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognized fields are kept so they survive a parse-and-write round trip.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Appends to the existing entries, so repeated occurrences of tag 10 add up.
          config_.AddEntriesFrom(ref input, _repeated_config_codec);
          break;
        }
        case 16: {
          // If field 2 appears more than once, the last value read wins.
          HasError = input.ReadBool();
          break;
        }
      }
    }
  }
}
#endregion
}
