/*
 * Holds a request made of a tag document string, three driver strings and three repeated message
 * lists (items, parent items and data type definitions), and converts it to and from the Protocol
 * Buffers wire format. Writing goes from WriteTo through WriteRawMessage into InternalWriteTo, and
 * reading goes from MergeFrom(CodedInputStream) through ReadRawMessage into InternalMergeFrom.
 * CalculateSize must count exactly the bytes InternalWriteTo emits, so both skip the same empty
 * strings and use the same static codecs. Fields with tags the reader doesn't recognise are kept
 * in _unknownFields, so they survive a read and write round trip and take part in equality,
 * hashing, cloning and merging.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
  public sealed class TagIntegrationRequest : pb::IMessage<TagIntegrationRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser per type builds each message from a fresh instance made by the
    /// parameterless constructor.
    /// </summary>
    private static readonly pb::MessageParser<TagIntegrationRequest> _parser = new pb::MessageParser<TagIntegrationRequest>(() => new TagIntegrationRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why the writing,
    /// sizing and hashing code checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<TagIntegrationRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Reads position 12 of the message list in the descriptor held by DriversReflection, so this
      // index must stay in step with the order of messages in that descriptor.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationRequest(TagIntegrationRequest other) : this() {
      // Strings are immutable, so sharing the references is enough, while the three lists are
      // cloned so that adding to or removing from one message's list leaves the other's unchanged.
      tagDocument_ = other.tagDocument_;
      items_ = other.items_.Clone();
      driverPath_ = other.driverPath_;
      driverName_ = other.driverName_;
      driverType_ = other.driverType_;
      parentItems_ = other.parentItems_.Clone();
      dataTypeDefinitions_ = other.dataTypeDefinitions_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public TagIntegrationRequest Clone() {
      return new TagIntegrationRequest(this);
    }

    /// <summary>Field number for the "tagDocument" field.</summary>
    public const int TagDocumentFieldNumber = 1;
    /// <summary>
    /// The setter passes values through CheckNotNull, which throws on null, so this field is never
    /// null and the Length checks further down never meet null.
    /// </summary>
    private string tagDocument_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagDocument {
      get { return tagDocument_; }
      set {
        tagDocument_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (2 &lt;&lt; 3) | 2, meaning field number 2 with the length-delimited wire type;
    /// each item is written as its own tagged, length-prefixed entry and read back with
    /// TagIntegrationItem.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationItem> _repeated_items_codec
        = pb::FieldCodec.ForMessage(18, global::GrpcProto.Protos.TagIntegrationItem.Parser);
    /// <summary>
    /// Readonly with a getter only, so callers can change the list's contents but can't replace the
    /// list, and Clone, Equals and MergeFrom can rely on it being non-null.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> items_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> Items {
      get { return items_; }
    }

    /// <summary>Field number for the "driverPath" field.</summary>
    public const int DriverPathFieldNumber = 3;
    private string driverPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DriverPath {
      get { return driverPath_; }
      set {
        driverPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "driverName" field.</summary>
    public const int DriverNameFieldNumber = 4;
    private string driverName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DriverName {
      get { return driverName_; }
      set {
        driverName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "driverType" field.</summary>
    public const int DriverTypeFieldNumber = 5;
    private string driverType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DriverType {
      get { return driverType_; }
      set {
        driverType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "parentItems" field.</summary>
    public const int ParentItemsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is (6 &lt;&lt; 3) | 2, meaning field 6, length-delimited, with one entry per parent
    /// item.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationItem> _repeated_parentItems_codec
        = pb::FieldCodec.ForMessage(50, global::GrpcProto.Protos.TagIntegrationItem.Parser);
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> parentItems_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationItem> ParentItems {
      get { return parentItems_; }
    }

    /// <summary>Field number for the "dataTypeDefinitions" field.</summary>
    public const int DataTypeDefinitionsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is (7 &lt;&lt; 3) | 2, meaning field 7, length-delimited, with entries parsed by
    /// TagIntegrationDataTypeDefinition.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition> _repeated_dataTypeDefinitions_codec
        = pb::FieldCodec.ForMessage(58, global::GrpcProto.Protos.TagIntegrationDataTypeDefinition.Parser);
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition> dataTypeDefinitions_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition> DataTypeDefinitions {
      get { return dataTypeDefinitions_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The cast yields null for any other type, and the typed overload then returns false.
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
      // Lists compare element by element in order, so the same items in a different order make two
      // messages unequal.
      if(!items_.Equals(other.items_)) return false;
      if (DriverPath != other.DriverPath) return false;
      if (DriverName != other.DriverName) return false;
      if (DriverType != other.DriverType) return false;
      if(!parentItems_.Equals(other.parentItems_)) return false;
      if(!dataTypeDefinitions_.Equals(other.dataTypeDefinitions_)) return false;
      // The static object.Equals treats two null unknown-field sets as equal, so messages that
      // never saw unknown fields still match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Hashes the same values that Equals compares, combined with XOR, so equal messages give
      // equal hashes; empty strings are skipped just as they are skipped on the wire.
      int hash = 1;
      if (TagDocument.Length != 0) hash ^= TagDocument.GetHashCode();
      hash ^= items_.GetHashCode();
      if (DriverPath.Length != 0) hash ^= DriverPath.GetHashCode();
      if (DriverName.Length != 0) hash ^= DriverName.GetHashCode();
      if (DriverType.Length != 0) hash ^= DriverType.GetHashCode();
      hash ^= parentItems_.GetHashCode();
      hash ^= dataTypeDefinitions_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for logging and debugging, not for the wire format.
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
      // Strings are written only when non-empty; tag 10 is (1 << 3) | 2. For example, TagDocument
      // "ab" is written as the bytes 10, 2, 'a', 'b'.
      if (TagDocument.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TagDocument);
      }
      // Writes one tag-18 entry per item, and an empty list writes nothing.
      items_.WriteTo(ref output, _repeated_items_codec);
      if (DriverPath.Length != 0) {
        // The tags 26, 34 and 42 are fields 3, 4 and 5, each length-delimited.
        output.WriteRawTag(26);
        output.WriteString(DriverPath);
      }
      if (DriverName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(DriverName);
      }
      if (DriverType.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(DriverType);
      }
      parentItems_.WriteTo(ref output, _repeated_parentItems_codec);
      dataTypeDefinitions_.WriteTo(ref output, _repeated_dataTypeDefinitions_codec);
      // Unknown fields are written after all known fields, in the form they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TagDocument.Length != 0) {
        // Adds 1 byte for the tag, since tags below 128 fit in one varint byte, plus the length
        // prefix and the UTF-8 bytes; "ab" gives 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagDocument);
      }
      // The codec counts the tag, the length prefix and the body for each element, so this total
      // matches what WriteTo emits for the list.
      size += items_.CalculateSize(_repeated_items_codec);
      if (DriverPath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DriverPath);
      }
      if (DriverName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DriverName);
      }
      if (DriverType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DriverType);
      }
      size += parentItems_.CalculateSize(_repeated_parentItems_codec);
      size += dataTypeDefinitions_.CalculateSize(_repeated_dataTypeDefinitions_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(TagIntegrationRequest other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A non-empty string from other overwrites ours, and an empty one leaves ours as it is, so a
      // merge can never clear a string field.
      if (other.TagDocument.Length != 0) {
        TagDocument = other.TagDocument;
      }
      // Other's elements are appended after ours rather than replacing them, so merging the same
      // message twice doubles the list.
      items_.Add(other.items_);
      if (other.DriverPath.Length != 0) {
        DriverPath = other.DriverPath;
      }
      if (other.DriverName.Length != 0) {
        DriverName = other.DriverName;
      }
      if (other.DriverType.Length != 0) {
        DriverType = other.DriverType;
      }
      parentItems_.Add(other.parentItems_);
      dataTypeDefinitions_.Add(other.dataTypeDefinitions_);
      // Combines both unknown-field sets, and the result stays null only when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reading merges into the current contents instead of resetting them, so a fresh instance is
      // needed to get only what the stream holds.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length-limited message, which
      // ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with a different wire
            // type (for example field 1 as varint tag 8), is stored here and not lost.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same string field appears more than once, the later value replaces the
            // earlier one.
            TagDocument = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 entry appends one item, so entries for this field accumulate even when
            // other fields lie between them.
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 26: {
            DriverPath = input.ReadString();
            break;
          }
          case 34: {
            DriverName = input.ReadString();
            break;
          }
          case 42: {
            DriverType = input.ReadString();
            break;
          }
          case 50: {
            // Parent items accumulate the same way, and stay in a list separate from the items
            // read under tag 18.
            parentItems_.AddEntriesFrom(ref input, _repeated_parentItems_codec);
            break;
          }
          case 58: {
            dataTypeDefinitions_.AddEntriesFrom(ref input, _repeated_dataTypeDefinitions_codec);
            break;
          }
        }
      }
    }
  }

#endregion

}

#endregion Designer generated code
