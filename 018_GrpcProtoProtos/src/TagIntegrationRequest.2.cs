/*
 * Holds a protobuf request with a tag document string, a list of TagIntegrationItem entries and a
 * driver path string, and converts it to and from the protobuf wire format. Writing goes from
 * WriteTo into InternalWriteTo, and parsing goes from MergeFrom(CodedInputStream) into
 * InternalMergeFrom, both called by the Google.Protobuf runtime. CalculateSize follows the write
 * path field by field, so the two must be changed together when a field or tag changes. Strings
 * left empty are neither written nor counted. Tags the parser does not recognise are kept in the
 * unknown-field set and written back out.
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
///Send documents to driver to get processed 
/// </summary>
public sealed partial class TagIntegrationRequest : pb::IMessage<TagIntegrationRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// A shared parser whose factory gives each parse a fresh, empty message for InternalMergeFrom to
  /// fill.
  /// </summary>
  private static readonly pb::MessageParser<TagIntegrationRequest> _parser = new pb::MessageParser<TagIntegrationRequest>(() => new TagIntegrationRequest());
  /// <summary>
  /// Stays null until an unrecognised tag is read or a merge brings unknown fields in, so every use
  /// checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  #region Static fields
  /// <summary>Field number for the "TagDocument" field.</summary>
  public const int TagDocumentFieldNumber = 1;
  /// <summary>
  /// Starts as an empty string rather than null, so the Length checks in hashing, writing and
  /// sizing need no null test.
  /// </summary>
  private string tagDocument_ = "";

  /// <summary>Field number for the "Items" field.</summary>
  public const int ItemsFieldNumber = 2;
  /// <summary>
  /// Codec for field 2 with tag 18, which is (2 &lt;&lt; 3) | 2, the length-delimited wire type;
  /// each item is written and read as an embedded message.
  /// </summary>
  private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationItem> _repeated_items_codec
      = pb::FieldCodec.ForMessage(18, global::GrpcProto.Protos.TagIntegrationItem.Parser);
  /// <summary>
  /// Readonly and assigned only in the constructors, so callers change the items through the Items
  /// getter rather than by assigning a new list.
  /// </summary>
  private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> items_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem>();

  /// <summary>Field number for the "DriverPath" field.</summary>
  public const int DriverPathFieldNumber = 3;
  private string driverPath_ = "";
  #endregion

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<TagIntegrationRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up the descriptor by its position in the file's message list, so it depends on the
    // order in which the schema declares its message types.
    get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[11]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  #region Constructors
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public TagIntegrationRequest() {
    OnConstruction();
  }

  partial void OnConstruction();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public TagIntegrationRequest(TagIntegrationRequest other) : this() {
    tagDocument_ = other.tagDocument_;
    // Copies the list so the new message does not share it with the source; the strings need no
    // copy because they are immutable.
    items_ = other.items_.Clone();
    driverPath_ = other.driverPath_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public TagIntegrationRequest Clone() {
    return new TagIntegrationRequest(this);
  }
  #endregion

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string TagDocument {
    get { return tagDocument_; }
    set {
      // Null throws; assign an empty string to clear the field, which also keeps it off the wire.
      tagDocument_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> Items {
    // There is no setter, so the list is changed in place, for example with Items.Add(item).
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DriverPath {
    get { return driverPath_; }
    set {
      driverPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as TagIntegrationRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(TagIntegrationRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (TagDocument != other.TagDocument) return false;
    // Compares the item lists element by element in order, so the same items in a different order
    // make the messages unequal.
    if(!items_.Equals(other.items_)) return false;
    if (DriverPath != other.DriverPath) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skips empty strings, in line with the encoding, which leaves them out.
    if (TagDocument.Length != 0) hash ^= TagDocument.GetHashCode();
    hash ^= items_.GetHashCode();
    if (DriverPath.Length != 0) hash ^= DriverPath.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (TagDocument.Length != 0) {
      // Tag 10 is field 1 with wire type 2, (1 << 3) | 2; a length prefix and the UTF-8 bytes of
      // the string follow it.
      output.WriteRawTag(10);
      output.WriteString(TagDocument);
    }
    // Writes each item with its own tag 18 and length prefix; an empty list writes nothing.
    items_.WriteTo(ref output, _repeated_items_codec);
    if (DriverPath.Length != 0) {
      // Tag 26 is field 3 with wire type 2, (3 << 3) | 2.
      output.WriteRawTag(26);
      output.WriteString(DriverPath);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (TagDocument.Length != 0) {
      // Adds one byte for the tag plus the length prefix and the bytes; for "abc" that is 1 + (1 +
      // 3) = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TagDocument);
    }
    size += items_.CalculateSize(_repeated_items_codec);
    if (DriverPath.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DriverPath);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(TagIntegrationRequest other) {
    if (other == null) {
      return;
    }
    // An empty string in other never clears a value already set here; merging a DriverPath of ""
    // onto "x" leaves "x".
    if (other.TagDocument.Length != 0) {
      TagDocument = other.TagDocument;
    }
    // Appends items instead of replacing them: [a] merged with [b] gives [a, b].
    items_.Add(other.items_);
    if (other.DriverPath.Length != 0) {
      DriverPath = other.DriverPath;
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
    // ReadTag returns 0 at the end of the message or input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Stores unknown tags instead of dropping them, so a message from a newer schema keeps
          // its extra fields when written again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If field 1 appears more than once, the last value read wins.
          TagDocument = input.ReadString();
          break;
        }
        case 18: {
          // Each occurrence of tag 18 adds items; the list keeps growing across the stream and is
          // never reset.
          items_.AddEntriesFrom(ref input, _repeated_items_codec);
          break;
        }
        case 26: {
          DriverPath = input.ReadString();
          break;
        }
      }
    }
  }
}
#endregion Messages
}
#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
