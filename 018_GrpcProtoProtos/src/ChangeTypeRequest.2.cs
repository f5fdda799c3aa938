/*
 * A protobuf message with three fields: a history name string, an is-property flag and a
 * connection item string. Instances are built empty, by copy or by parsing through Parser, and
 * then compared, hashed, merged, sized and written in the protobuf binary format. Size calculation
 * and writing skip the same default values, so CalculateSize matches the bytes InternalWriteTo
 * emits. Tags the parser does not recognise are kept in _unknownFields, which is included in every
 * copy, comparison, size and write.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace GrpcProto.Protos {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class ChangeTypeRequest : pb::IMessage<ChangeTypeRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared factory for parsing; each parse starts from a fresh empty instance made by the
    /// parameterless constructor.
    /// </summary>
    private static readonly pb::MessageParser<ChangeTypeRequest> _parser = new pb::MessageParser<ChangeTypeRequest>(() => new ChangeTypeRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged, so every use of it first checks for
    /// null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ChangeTypeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's entry in the descriptor built by HistoryReflection.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTypeRequest() {
      // The hook runs before the strings are set, so they are still null inside it; afterwards
      // both strings are empty, never null.
      OnConstruction();
      historyName_ = "";
      connectionItem_ = "";
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTypeRequest(ChangeTypeRequest other) : this() {
      // Strings and the bool are immutable values and can be shared; only the unknown field set
      // needs a separate copy.
      historyName_ = other.historyName_;
      isProperty_ = other.isProperty_;
      connectionItem_ = other.connectionItem_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTypeRequest Clone() {
      return new ChangeTypeRequest(this);
    }

    /// <summary>Field number for the "history_name" field.</summary>
    public const int HistoryNameFieldNumber = 1;
    private string historyName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string HistoryName {
      get { return historyName_; }
      set {
        // Rejects null so that code reading HistoryName.Length, such as GetHashCode and
        // InternalWriteTo, never meets a null string.
        historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_property" field.</summary>
    public const int IsPropertyFieldNumber = 2;
    private bool isProperty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsProperty {
      get { return isProperty_; }
      set {
        isProperty_ = value;
      }
    }

    /// <summary>Field number for the "connection_item" field.</summary>
    public const int ConnectionItemFieldNumber = 3;
    private string connectionItem_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnectionItem {
      get { return connectionItem_; }
      set {
        // Same null check as HistoryName; an empty string is how "not set" is expressed.
        connectionItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ChangeTypeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ChangeTypeRequest other) {
      // Also covers the object overload above, where a non-ChangeTypeRequest argument arrives here
      // as null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HistoryName != other.HistoryName) return false;
      if (IsProperty != other.IsProperty) return false;
      if (ConnectionItem != other.ConnectionItem) return false;
      // The static object.Equals treats two null sets as equal, so messages with no unknown fields
      // still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Fields at their default value are left out, the same way they are left out of the wire
      // form, so equal messages get equal hashes.
      int hash = 1;
      if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
      if (IsProperty != false) hash ^= IsProperty.GetHashCode();
      if (ConnectionItem.Length != 0) hash ^= ConnectionItem.GetHashCode();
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
      // Hands off to the buffer-based InternalWriteTo below through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (HistoryName.Length != 0) {
        // A tag is the field number shifted left by three and combined with the wire type: 10 is
        // field 1 as length-delimited, 16 is field 2 as varint and 26 is field 3 as
        // length-delimited.
        output.WriteRawTag(10);
        output.WriteString(HistoryName);
      }
      if (IsProperty != false) {
        // Only true is written; false is the default and produces no bytes.
        output.WriteRawTag(16);
        output.WriteBool(IsProperty);
      }
      if (ConnectionItem.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ConnectionItem);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known ones, so data this class cannot read survives
        // a parse-and-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HistoryName.Length != 0) {
        // One byte for the tag plus the length prefix and UTF-8 bytes; "ab" gives 1 + (1 + 2) = 4
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HistoryName);
      }
      if (IsProperty != false) {
        // One tag byte and one varint byte, since a true bool always encodes as a single byte.
        size += 1 + 1;
      }
      if (ConnectionItem.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionItem);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ChangeTypeRequest other) {
      // A null source leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a message whose HistoryName is empty keeps
      // the current name.
      if (other.HistoryName.Length != 0) {
        HistoryName = other.HistoryName;
      }
      if (other.IsProperty != false) {
        IsProperty = other.IsProperty;
      }
      if (other.ConnectionItem.Length != 0) {
        ConnectionItem = other.ConnectionItem;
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // An unrecognised tag has its field read into _unknownFields, so its bytes are kept
            // and not dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the field appears more than once, the last value read wins.
            HistoryName = input.ReadString();
            break;
          }
          case 16: {
            IsProperty = input.ReadBool();
            break;
          }
          case 26: {
            ConnectionItem = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
