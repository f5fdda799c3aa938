/*
 * Holds a protobuf message with three scalar fields: a history name string, an is-property flag
 * and a connection item string. Values come in through the property setters, the copy constructor
 * or Clone, MergeFrom of another message, or parsing via Parser or MergeFrom(CodedInputStream),
 * which hands off to InternalMergeFrom. Output goes through WriteTo, which hands off to
 * InternalWriteTo, and CalculateSize gives the matching byte count. A field holding its default
 * (empty string or false) is skipped by writing, sizing, hashing and merging. Tags the parser does
 * not recognise are kept in _unknownFields and written back out, so they survive a parse-and-write
 * round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class ChangeTypeRequest : pb::IMessage<ChangeTypeRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser; its factory creates a fresh instance for each message it parses.
    /// </summary>
    private static readonly pb::MessageParser<ChangeTypeRequest> _parser = new pb::MessageParser<ChangeTypeRequest>(() => new ChangeTypeRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every user of it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ChangeTypeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message by its position, 13, in the file descriptor's message list, so the
      // index has to track that order.
      get { return global::GrpcProto.Protos.HistoryReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTypeRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTypeRequest(ChangeTypeRequest other) : this() {
      historyName_ = other.historyName_;
      isProperty_ = other.isProperty_;
      connectionItem_ = other.connectionItem_;
      // Strings are immutable, so copying the references is enough for them, while the
      // unknown-field set is cloned so the copy does not share it with the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ChangeTypeRequest Clone() {
      return new ChangeTypeRequest(this);
    }

    /// <summary>Field number for the "history_name" field.</summary>
    public const int HistoryNameFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string and can never become null, because the setter's CheckNotNull
    /// throws on null.
    /// </summary>
    private string historyName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string HistoryName {
      get { return historyName_; }
      set {
        historyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_property" field.</summary>
    public const int IsPropertyFieldNumber = 2;
    private bool isProperty_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsProperty {
      get { return isProperty_; }
      set {
        isProperty_ = value;
      }
    }

    /// <summary>Field number for the "connection_item" field.</summary>
    public const int ConnectionItemFieldNumber = 3;
    private string connectionItem_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnectionItem {
      get { return connectionItem_; }
      set {
        connectionItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ChangeTypeRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ChangeTypeRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (HistoryName != other.HistoryName) return false;
      if (IsProperty != other.IsProperty) return false;
      if (ConnectionItem != other.ConnectionItem) return false;
      // The static object.Equals treats two null sets as equal, but two messages that differ only
      // in unknown fields compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that are not at their default, so an empty message
      // hashes to 1. This agrees with Equals, because default fields compare equal anyway.
      int hash = 1;
      if (HistoryName.Length != 0) hash ^= HistoryName.GetHashCode();
      if (IsProperty != false) hash ^= IsProperty.GetHashCode();
      if (ConnectionItem.Length != 0) hash ^= ConnectionItem.GetHashCode();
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
      if (HistoryName.Length != 0) {
        // Each tag is the field number shifted left by 3, ORed with the wire type. Field 1 as
        // length-delimited (2) gives 1<<3|2 = 10, field 2 as varint (0) gives 16, and field 3
        // gives 3<<3|2 = 26.
        output.WriteRawTag(10);
        output.WriteString(HistoryName);
      }
      if (IsProperty != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsProperty);
      }
      if (ConnectionItem.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ConnectionItem);
      }
      if (_unknownFields != null) {
        // Unrecognised fields are written last, after the known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HistoryName.Length != 0) {
        // One byte covers the tag, and ComputeStringSize adds the length prefix plus the UTF-8
        // bytes. For example, "abc" gives 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HistoryName);
      }
      if (IsProperty != false) {
        // One byte for tag 16 plus a one-byte varint for true.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ChangeTypeRequest other) {
      // Merging from null does nothing and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this message's fields, so a merge can never reset a
      // field back to empty or false.
      if (other.HistoryName.Length != 0) {
        HistoryName = other.HistoryName;
      }
      if (other.IsProperty != false) {
        IsProperty = other.IsProperty;
      }
      if (other.ConnectionItem.Length != 0) {
        ConnectionItem = other.ConnectionItem;
      }
      // Unknown fields from the other message are combined with this message's own rather than
      // replacing them.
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
            // Any tag not matched below lands here, including a known field number arriving with
            // an unexpected wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field occurs more than once in the input, the last value read wins.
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

}

#endregion Designer generated code
