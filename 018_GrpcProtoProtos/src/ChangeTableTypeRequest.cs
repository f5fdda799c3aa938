/*
 * Holds a request message with four fields (a document name, an integer table type, a table name
 * and a quality flag) and converts it to and from the Protocol Buffers wire format. Writing goes
 * through WriteTo into InternalWriteTo, and reading goes through MergeFrom(CodedInputStream) into
 * InternalMergeFrom. CalculateSize must agree byte for byte with what InternalWriteTo emits.
 * Fields left at their defaults (empty string, zero, false) are skipped when writing, sizing,
 * merging and hashing, so they cost nothing on the wire. Tags the parser does not recognise are
 * kept in _unknownFields and written back out, so a read-then-write round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class ChangeTableTypeRequest : pb::IMessage<ChangeTableTypeRequest>, pb::IBufferMessage {
    /// <summary>
    /// Each parse gets a fresh, empty instance from this factory, which the parser then fills
    /// through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ChangeTableTypeRequest> _parser = new pb::MessageParser<ChangeTableTypeRequest>(() => new ChangeTableTypeRequest());
    /// <summary>
    /// Stays null until an unknown tag is read or merged in, so every use below checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ChangeTableTypeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by its position in HistoryReflection's message list, so reordering
      // the messages there would point this at a different type.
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
      // Strings are immutable, so sharing the references is enough, and the int and bool fields
      // copy by value.
      DocName_ = other.DocName_;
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

    /// <summary>Field number for the "DocName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string DocName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return DocName_; }
      set {
        // A null value is rejected with an ArgumentNullException, so DocName is never null and the
        // Length checks elsewhere cannot throw.
        DocName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TableType" field.</summary>
    public const int TableTypeFieldNumber = 2;
    private int tableType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int TableType {
      get { return tableType_; }
      set {
        tableType_ = value;
      }
    }

    /// <summary>Field number for the "TableName" field.</summary>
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

    /// <summary>Field number for the "StoreQuality" field.</summary>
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
      // String inequality here compares contents, not references.
      if (DocName != other.DocName) return false;
      if (TableType != other.TableType) return false;
      if (TableName != other.TableName) return false;
      if (StoreQuality != other.StoreQuality) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default-valued fields add nothing, which keeps the hash consistent with Equals. For
      // example, with only TableType = 3 set, the hash is 1 ^ 3 = 2.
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
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DocName.Length != 0) {
        // A tag is the field number shifted left by 3, ORed with the wire type, so 10 = (1 << 3) |
        // 2 marks field 1 as length-delimited.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (TableType != 0) {
        // 16 = (2 << 3) | 0 marks field 2 as a varint. A negative TableType is written as a
        // ten-byte varint.
        output.WriteRawTag(16);
        output.WriteInt32(TableType);
      }
      if (TableName.Length != 0) {
        // 26 = (3 << 3) | 2 marks field 3 as length-delimited.
        output.WriteRawTag(26);
        output.WriteString(TableName);
      }
      if (StoreQuality != false) {
        // 32 = (4 << 3) | 0 marks field 4 as a varint. Only true reaches this point.
        output.WriteRawTag(32);
        output.WriteBool(StoreQuality);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // Each tag fits in one byte because every field number is below 16. ComputeStringSize
        // counts the length prefix plus the UTF-8 bytes, so DocName "ab" adds 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (TableType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TableType);
      }
      if (TableName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TableName);
      }
      if (StoreQuality != false) {
        // One byte for the tag and one for the varint-encoded true.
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
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never clear a field. If this TableType
      // is 5 and other's is 0, it stays 5.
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // This also catches a known field number that arrives with an unexpected wire type,
            // for example tag 18 for field 2. The value is stored as unknown rather than assigned
            // to TableType.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once in the input, each read overwrites the last, so
            // the final value wins.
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

  #endregion

}

#endregion Designer generated code
