/*
 * Defines a protobuf message with four fields: document name (string), table type (int32), table
 * name (string) and a store-quality flag (bool). Tags it does not recognize are kept in an
 * unknown-field set. Writing follows proto3 implicit presence: a field goes on the wire only when
 * it differs from its default. CalculateSize applies the same conditions so the computed length
 * matches the written bytes. Parsing reads tags in a loop and dispatches each one to a field
 * setter, and field-wise merging copies only non-default values.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  public sealed class ChangeTableTypeRequest : pb::IMessage<ChangeTableTypeRequest>
      , pb::IBufferMessage
      , pb::IMessage
  {
    /// <summary>
    /// The factory builds an empty instance, which the parser then fills from the input.
    /// </summary>
    private static readonly pb::MessageParser<ChangeTableTypeRequest> _parser = new pb::MessageParser<ChangeTableTypeRequest>(() => new ChangeTableTypeRequest());
    /// <summary>
    /// Stays null until an unrecognized tag is parsed or a merge brings one in; Equals,
    /// GetHashCode, writing and sizing all tolerate null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ChangeTableTypeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message by its position, 15, in the message types of the History descriptor, so
      // it relies on that declaration order.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTableTypeRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTableTypeRequest(ChangeTableTypeRequest other) : this() {
      // Strings are immutable, so sharing them is harmless; the unknown-field set is cloned so
      // that mutating one copy does not change the other.
      docName_ = other.docName_;
      tableType_ = other.tableType_;
      tableName_ = other.tableName_;
      storeQuality_ = other.storeQuality_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTableTypeRequest Clone() {
      return new ChangeTableTypeRequest(this);
    }

    /// <summary>Field number for the "docName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // Null is rejected with an exception; the empty string is the default and is not written.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tableType" field.</summary>
    public const int TableTypeFieldNumber = 2;
    /// <summary>
    /// Zero is the default and is therefore omitted when serializing.
    /// </summary>
    private int tableType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TableType {
      get { return tableType_; }
      set {
        tableType_ = value;
      }
    }

    /// <summary>Field number for the "tableName" field.</summary>
    public const int TableNameFieldNumber = 3;
    private string tableName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TableName {
      get { return tableName_; }
      set {
        tableName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "storeQuality" field.</summary>
    public const int StoreQualityFieldNumber = 4;
    private bool storeQuality_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool StoreQuality {
      get { return storeQuality_; }
      set {
        storeQuality_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ChangeTableTypeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ChangeTableTypeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field plus the unknown fields, so two messages that differ only in
      // preserved unknown data are unequal.
      if (DocName != other.DocName) return false;
      if (TableType != other.TableType) return false;
      if (TableName != other.TableName) return false;
      if (StoreQuality != other.StoreQuality) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Only non-default fields are mixed in, so a message with all defaults and no unknown fields
      // hashes to 1.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (TableType != 0) hash ^= TableType.GetHashCode();
      if (TableName.Length != 0) hash ^= TableName.GetHashCode();
      if (StoreQuality != false) hash ^= StoreQuality.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON for debugging, not as wire bytes.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DocName.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, length-delimited.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (TableType != 0) {
        // Tag 16 is (2 << 3) | 0, a varint; a negative value is sign-extended and takes 10 bytes.
        output.WriteRawTag(16);
        output.WriteInt32(TableType);
      }
      if (TableName.Length != 0) {
        // Tag 26 is (3 << 3) | 2, length-delimited.
        output.WriteRawTag(26);
        output.WriteString(TableName);
      }
      if (StoreQuality != false) {
        // Tag 32 is (4 << 3) | 0, a varint.
        output.WriteRawTag(32);
        output.WriteBool(StoreQuality);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known ones, so data from newer senders survives a
        // round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // Each tag costs one byte because these field numbers fit in a single-byte tag, and
        // ComputeStringSize includes the length prefix. For example, "abc" gives 1 + 1 + 3 = 5
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (TableType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TableType);
      }
      if (TableName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TableName);
      }
      if (StoreQuality != false) {
        // One byte for the tag plus one for the varint value true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ChangeTableTypeRequest other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Default values in other never overwrite this instance. Merging a message with TableType 0
      // into one with TableType 5 leaves 5, so a merge cannot clear a field.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.TableType != 0) {
        TableType = other.TableType;
      }
      if (other.TableName.Length != 0) {
        TableName = other.TableName;
      }
      if (other.StoreQuality != false) {
        StoreQuality = other.StoreQuality;
      }
      // Unknown fields from both messages are combined instead of replaced.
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
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is stored, including a known field number that arrives with
            // an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, the later value overwrites the earlier one.
            DocName = input.ReadString();
            break;
          }
          case 16: {
            TableType = input.ReadInt32();
            break;
          }
          case 26: {
            TableName = input.ReadString();
            break;
          }
          case 32: {
            StoreQuality = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
