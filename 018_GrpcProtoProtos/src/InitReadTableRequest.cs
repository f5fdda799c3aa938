/*
 * A protobuf message carrying nine scalar request fields: seven strings, one 32-bit integer and
 * one boolean. The static parser creates empty instances, and the constructor sets every field to
 * its protobuf default so reads never see null. InternalMergeFrom fills the fields from wire tags
 * and keeps any unrecognized tags in _unknownFields. InternalWriteTo and CalculateSize write or
 * measure only fields that differ from their default, followed by those unknown fields. Equals,
 * GetHashCode, Clone and MergeFrom all follow the same rule of comparing or copying every field
 * plus the unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

  public sealed class InitReadTableRequest : pb::IMessage<InitReadTableRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared by all callers; the factory lambda gives each parse a fresh, default-filled instance
    /// to merge bytes into.
    /// </summary>
    private static readonly pb::MessageParser<InitReadTableRequest> _parser = new pb::MessageParser<InitReadTableRequest>(() => new InitReadTableRequest());
    /// <summary>
    /// Stays null until a parse or merge meets a tag this type does not recognize, so every method
    /// that uses it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<InitReadTableRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position in the reflection class's message list, so index 4
      // depends on that list's order.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitReadTableRequest() {
      // Strings start empty rather than null, which lets the Length checks in the hash, size,
      // write and merge code run without null guards.
      connectionItem_ = "";
      query_ = "";
      tableName_ = "";
      columns_ = "";
      filter_ = "";
      maxColumns_ = 0;
      orderBy_ = "";
      formatDateTime_ = false;
      dateTimeFields_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitReadTableRequest(InitReadTableRequest other) : this() {
      connectionItem_ = other.connectionItem_;
      query_ = other.query_;
      tableName_ = other.tableName_;
      columns_ = other.columns_;
      filter_ = other.filter_;
      maxColumns_ = other.maxColumns_;
      orderBy_ = other.orderBy_;
      formatDateTime_ = other.formatDateTime_;
      dateTimeFields_ = other.dateTimeFields_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public InitReadTableRequest Clone() {
      return new InitReadTableRequest(this);
    }

    /// <summary>Field number for the "connectionItem" field.</summary>
    public const int ConnectionItemFieldNumber = 1;
    private string connectionItem_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnectionItem {
      get { return connectionItem_; }
      set {
        // Assigning null throws, which keeps the non-null invariant set up by the constructor;
        // parsing also goes through these setters.
        connectionItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "query" field.</summary>
    public const int QueryFieldNumber = 2;
    private string query_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Query {
      get { return query_; }
      set {
        query_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tableName" field.</summary>
    public const int TableNameFieldNumber = 3;
    private string tableName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TableName {
      get { return tableName_; }
      set {
        tableName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "columns" field.</summary>
    public const int ColumnsFieldNumber = 4;
    private string columns_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Columns {
      get { return columns_; }
      set {
        columns_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "filter" field.</summary>
    public const int FilterFieldNumber = 5;
    private string filter_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Filter {
      get { return filter_; }
      set {
        filter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "maxColumns" field.</summary>
    public const int MaxColumnsFieldNumber = 6;
    private int maxColumns_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int MaxColumns {
      get { return maxColumns_; }
      set {
        // Any int is accepted, including negatives; on the wire a negative value takes ten bytes.
        maxColumns_ = value;
      }
    }

    /// <summary>Field number for the "orderBy" field.</summary>
    public const int OrderByFieldNumber = 7;
    private string orderBy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string OrderBy {
      get { return orderBy_; }
      set {
        orderBy_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "formatDateTime" field.</summary>
    public const int FormatDateTimeFieldNumber = 8;
    private bool formatDateTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool FormatDateTime {
      get { return formatDateTime_; }
      set {
        // Unlike the string setters there is no null check, since bool and int value types cannot
        // be null.
        formatDateTime_ = value;
      }
    }

    /// <summary>Field number for the "dateTimeFields" field.</summary>
    public const int DateTimeFieldsFieldNumber = 9;
    private string dateTimeFields_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DateTimeFields {
      get { return dateTimeFields_; }
      set {
        dateTimeFields_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // A null argument, or an object of another type, becomes null through the as cast, and the
      // typed overload then returns false.
      return Equals(other as InitReadTableRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(InitReadTableRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The string != operator compares by value, so two distinct but equal strings count as
      // equal.
      if (ConnectionItem != other.ConnectionItem) return false;
      if (Query != other.Query) return false;
      if (TableName != other.TableName) return false;
      if (Columns != other.Columns) return false;
      if (Filter != other.Filter) return false;
      if (MaxColumns != other.MaxColumns) return false;
      if (OrderBy != other.OrderBy) return false;
      if (FormatDateTime != other.FormatDateTime) return false;
      if (DateTimeFields != other.DateTimeFields) return false;
      // The static object.Equals treats two null unknown-field sets as equal and a null set as
      // unequal to a non-null one.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields that are not at their default. A field left at its
      // default therefore adds nothing, which matches the wire rule of omitting defaults. Because
      // XOR ignores order, the result does not depend on field order either.
      int hash = 1;
      if (ConnectionItem.Length != 0) hash ^= ConnectionItem.GetHashCode();
      if (Query.Length != 0) hash ^= Query.GetHashCode();
      if (TableName.Length != 0) hash ^= TableName.GetHashCode();
      if (Columns.Length != 0) hash ^= Columns.GetHashCode();
      if (Filter.Length != 0) hash ^= Filter.GetHashCode();
      if (MaxColumns != 0) hash ^= MaxColumns.GetHashCode();
      if (OrderBy.Length != 0) hash ^= OrderBy.GetHashCode();
      if (FormatDateTime != false) hash ^= FormatDateTime.GetHashCode();
      if (DateTimeFields.Length != 0) hash ^= DateTimeFields.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces JSON text meant for logs and debugging, not for exchanging data.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to the buffer-based InternalWriteTo below through the stream's raw-message path.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is the field number shifted left three bits OR'd with the wire type. For
      // example, field 1 as a length-delimited string is (1<<3)|2 = 10, and field 6 as a varint is
      // (6<<3)|0 = 48.
      if (ConnectionItem.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ConnectionItem);
      }
      if (Query.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Query);
      }
      if (TableName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(TableName);
      }
      if (Columns.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Columns);
      }
      if (Filter.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Filter);
      }
      // Zero is the default and is skipped, so a MaxColumns of 0 sent by a client cannot be told
      // apart from an unset field.
      if (MaxColumns != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MaxColumns);
      }
      if (OrderBy.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(OrderBy);
      }
      // Only true is written; false is the default and adds no bytes.
      if (FormatDateTime != false) {
        output.WriteRawTag(64);
        output.WriteBool(FormatDateTime);
      }
      if (DateTimeFields.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(DateTimeFields);
      }
      if (_unknownFields != null) {
        // Unrecognized fields read earlier are written back after the known ones, so they survive
        // a read-then-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo. Each present field costs one tag byte plus
      // its encoded value; for example, Query "abc" costs 1 + (1 length byte + 3 bytes) = 5.
      int size = 0;
      if (ConnectionItem.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionItem);
      }
      if (Query.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Query);
      }
      if (TableName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TableName);
      }
      if (Columns.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Columns);
      }
      if (Filter.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Filter);
      }
      if (MaxColumns != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxColumns);
      }
      if (OrderBy.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OrderBy);
      }
      if (FormatDateTime != false) {
        // A true bool is one tag byte plus a one-byte varint.
        size += 1 + 1;
      }
      if (DateTimeFields.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DateTimeFields);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(InitReadTableRequest other) {
      // Merging from null leaves this instance unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite. If this.Query is "a" and other.Query is "", Query stays
      // "a", so a merge can never reset a field to empty, zero or false.
      if (other.ConnectionItem.Length != 0) {
        ConnectionItem = other.ConnectionItem;
      }
      if (other.Query.Length != 0) {
        Query = other.Query;
      }
      if (other.TableName.Length != 0) {
        TableName = other.TableName;
      }
      if (other.Columns.Length != 0) {
        Columns = other.Columns;
      }
      if (other.Filter.Length != 0) {
        Filter = other.Filter;
      }
      if (other.MaxColumns != 0) {
        MaxColumns = other.MaxColumns;
      }
      if (other.OrderBy.Length != 0) {
        OrderBy = other.OrderBy;
      }
      if (other.FormatDateTime != false) {
        FormatDateTime = other.FormatDateTime;
      }
      if (other.DateTimeFields.Length != 0) {
        DateTimeFields = other.DateTimeFields;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads until the stream ends, delegating to InternalMergeFrom; fields already set keep
      // their values unless the input carries that tag.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. When a field appears more
      // than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number sent with an unexpected
            // wire type, is stored as an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            ConnectionItem = input.ReadString();
            break;
          }
          case 18: {
            Query = input.ReadString();
            break;
          }
          case 26: {
            TableName = input.ReadString();
            break;
          }
          case 34: {
            Columns = input.ReadString();
            break;
          }
          case 42: {
            Filter = input.ReadString();
            break;
          }
          case 48: {
            // The value is read as a varint, matching tag 48 = (6<<3)|0.
            MaxColumns = input.ReadInt32();
            break;
          }
          case 58: {
            OrderBy = input.ReadString();
            break;
          }
          case 64: {
            // Any non-zero varint is read as true.
            FormatDateTime = input.ReadBool();
            break;
          }
          case 74: {
            // Tag 74 = (9<<3)|2, the last known field. ReadString never yields null, so the
            // setter's null check does not fire while parsing.
            DateTimeFields = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
