/*
 * Holds a request to add OPC UA items to a tag document. It carries four strings (document
 * content, path, name and type) and three lists of messages (items, parent items and data type
 * definitions). An empty string counts as unset, so it is skipped when writing, sizing, hashing
 * and merging. WriteTo leads to InternalWriteTo, and its wire tags must match those in
 * InternalMergeFrom and CalculateSize so that the computed size fits the written bytes. Tags this
 * message does not know are kept in _unknownFields and written back out, so they survive a
 * read-then-write pass.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace GrpcProto.Protos {

  /// <summary>
  /// Request for OPC UA tag integration
  /// </summary>
  public sealed class OpcUaTagIntegrationRequest : pb::IMessage<OpcUaTagIntegrationRequest>
  #pragma warning disable CS0618
      , pb::IBufferMessage
  #pragma warning restore CS0618
  {
    /// <summary>
    /// The shared parser's factory makes a new empty request each time, which parsing then fills in
    /// place.
    /// </summary>
    private static readonly pb::MessageParser<OpcUaTagIntegrationRequest> _parser = new pb::MessageParser<OpcUaTagIntegrationRequest>(() => new OpcUaTagIntegrationRequest());

    /// <summary>
    /// This stays null until an unrecognised tag is read or merged in; every use checks for null or
    /// goes through UnknownFieldSet helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<OpcUaTagIntegrationRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // The index picks this message's entry in the shared descriptor and must match this
      // message's position there.
      get { return global::GrpcProto.Protos.DriversReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public OpcUaTagIntegrationRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public OpcUaTagIntegrationRequest(OpcUaTagIntegrationRequest other) : this() {
      // Strings are immutable, so copying the reference is enough; the lists are cloned so that
      // adding to the copy leaves the source's lists untouched.
      tagDocument_ = other.tagDocument_;
      items_ = other.items_.Clone();
      documentPath_ = other.documentPath_;
      documentName_ = other.documentName_;
      documentType_ = other.documentType_;
      parentItems_ = other.parentItems_.Clone();
      dataTypeDefinitions_ = other.dataTypeDefinitions_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public OpcUaTagIntegrationRequest Clone() {
      return new OpcUaTagIntegrationRequest(this);
    }

    /// <summary>Field number for the "TagDocument" field.</summary>
    public const int TagDocumentFieldNumber = 1;

    private string tagDocument_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TagDocument {
      get { return tagDocument_; }
      set {
        // CheckNotNull throws on null, so callers clear the field by assigning the empty string;
        // the empty string is also how the field reads when unset.
        tagDocument_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Items" field.</summary>
    public const int ItemsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (length-delimited): (2 &lt;&lt; 3) | 2 = 18. The codec
    /// writes each item as its own tagged, length-prefixed entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationOpcUaItem> _repeated_items_codec = pb::FieldCodec.ForMessage(18, global::GrpcProto.Protos.TagIntegrationOpcUaItem.Parser);
    /// <summary>
    /// The field is readonly and exposed only by a getter, so callers can change what the list
    /// holds but can never replace or null it.
    /// </summary>
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationOpcUaItem> items_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationOpcUaItem>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationOpcUaItem> Items {
      get { return items_; }
    }

    /// <summary>Field number for the "DocumentPath" field.</summary>
    public const int DocumentPathFieldNumber = 3;

    private string documentPath_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocumentPath {
      get { return documentPath_; }
      set {
        documentPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DocumentName" field.</summary>
    public const int DocumentNameFieldNumber = 4;

    private string documentName_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocumentName {
      get { return documentName_; }
      set {
        documentName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DocumentType" field.</summary>
    public const int DocumentTypeFieldNumber = 5;

    private string documentType_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocumentType {
      get { return documentType_; }
      set {
        documentType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ParentItems" field.</summary>
    public const int ParentItemsFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6, length-delimited: (6 &lt;&lt; 3) | 2 = 50.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationOpcUaItem> _repeated_parentItems_codec = pb::FieldCodec.ForMessage(50, global::GrpcProto.Protos.TagIntegrationOpcUaItem.Parser);
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationOpcUaItem> parentItems_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationOpcUaItem>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationOpcUaItem> ParentItems {
      get { return parentItems_; }
    }

    /// <summary>Field number for the "DataTypeDefinitions" field.</summary>
    public const int DataTypeDefinitionsFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7, length-delimited: (7 &lt;&lt; 3) | 2 = 58.
    /// </summary>
    private static readonly pb::FieldCodec<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition> _repeated_dataTypeDefinitions_codec = pb::FieldCodec.ForMessage(58, global::GrpcProto.Protos.TagIntegrationDataTypeDefinition.Parser);
    private readonly pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition> dataTypeDefinitions_ = new pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<global::GrpcProto.Protos.TagIntegrationDataTypeDefinition> DataTypeDefinitions {
      get { return dataTypeDefinitions_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast gives null for any other type, and the typed overload then returns false.
      return Equals(other as OpcUaTagIntegrationRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(OpcUaTagIntegrationRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared by value. The lists are compared element by element in order, so the
      // same items in a different order make the requests unequal. Unknown fields are compared
      // last.
      if (TagDocument != other.TagDocument) return false;
      if(!items_.Equals(other.items_)) return false;
      if (DocumentPath != other.DocumentPath) return false;
      if (DocumentName != other.DocumentName) return false;
      if (DocumentType != other.DocumentType) return false;
      if(!parentItems_.Equals(other.parentItems_)) return false;
      if(!dataTypeDefinitions_.Equals(other.dataTypeDefinitions_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings add nothing to the hash, which matches their unset meaning; equal requests
      // still hash alike because both skip the same fields.
      if (TagDocument.Length != 0) hash ^= TagDocument.GetHashCode();
      hash ^= items_.GetHashCode();
      if (DocumentPath.Length != 0) hash ^= DocumentPath.GetHashCode();
      if (DocumentName.Length != 0) hash ^= DocumentName.GetHashCode();
      if (DocumentType.Length != 0) hash ^= DocumentType.GetHashCode();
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
      // Renders the fields as JSON text for logs and debugging, not for the wire.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands off to InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in field-number order, and each string is written only if it is non-empty.
      // Tag 10 is (1 << 3) | 2, and the length-prefixed UTF-8 text follows it. An empty list
      // writes nothing.
      if (TagDocument.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TagDocument);
      }
      items_.WriteTo(ref output, _repeated_items_codec);
      if (DocumentPath.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DocumentPath);
      }
      if (DocumentName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(DocumentName);
      }
      if (DocumentType.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(DocumentType);
      }
      parentItems_.WriteTo(ref output, _repeated_parentItems_codec);
      dataTypeDefinitions_.WriteTo(ref output, _repeated_dataTypeDefinitions_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // This must mirror InternalWriteTo exactly. The 1 is the single tag byte of each string
      // field, and ComputeStringSize adds the length prefix and the UTF-8 bytes. For example,
      // DocumentName "Tank" costs 1 + 1 + 4 = 6 bytes.
      int size = 0;
      if (TagDocument.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TagDocument);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      if (DocumentPath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocumentPath);
      }
      if (DocumentName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocumentName);
      }
      if (DocumentType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocumentType);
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
    public void MergeFrom(OpcUaTagIntegrationRequest other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // A non-empty source string overwrites the current value, but an empty one leaves it alone,
      // so a merge can never clear a string field.
      if (other.TagDocument.Length != 0) {
        TagDocument = other.TagDocument;
      }
      // Lists are appended, not replaced, so merging the same request twice doubles its items,
      // parent items and definitions.
      items_.Add(other.items_);
      if (other.DocumentPath.Length != 0) {
        DocumentPath = other.DocumentPath;
      }
      if (other.DocumentName.Length != 0) {
        DocumentName = other.DocumentName;
      }
      if (other.DocumentType.Length != 0) {
        DocumentType = other.DocumentType;
      }
      parentItems_.Add(other.parentItems_);
      dataTypeDefinitions_.Add(other.dataTypeDefinitions_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom, so reading into a request that already holds data
      // merges into it rather than resetting it.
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
            // Any tag not listed below, including a known field number sent with another wire
            // type, is kept rather than rejected. InternalWriteTo writes it back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same string tag appears more than once in the input, each read overwrites the
            // last, so the final value wins.
            TagDocument = input.ReadString();
            break;
          }
          case 18: {
            // Each tag-18 entry appends one item, so items spread across the stream all collect in
            // order.
            items_.AddEntriesFrom(ref input, _repeated_items_codec);
            break;
          }
          case 26: {
            DocumentPath = input.ReadString();
            break;
          }
          case 34: {
            DocumentName = input.ReadString();
            break;
          }
          case 42: {
            DocumentType = input.ReadString();
            break;
          }
          case 50: {
            // Parent items collect the same way as items, one entry per tag 50.
            parentItems_.AddEntriesFrom(ref input, _repeated_parentItems_codec);
            break;
          }
          case 58: {
            // Each tag-58 entry appends one data type definition, parsed with its own parser.
            dataTypeDefinitions_.AddEntriesFrom(ref input, _repeated_dataTypeDefinitions_codec);
            break;
          }
        }
      }
    }

  }

}
#endregion Designer generated code
