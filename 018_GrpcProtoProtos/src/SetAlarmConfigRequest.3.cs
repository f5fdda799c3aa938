/*
 * Holds a protobuf message with two string fields and one int32 field, and converts it to and from
 * the binary wire format through Google.Protobuf. Writing goes from WriteTo through
 * WriteRawMessage into InternalWriteTo, and parsing goes from MergeFrom(CodedInputStream) through
 * ReadRawMessage into InternalMergeFrom. Empty strings and zero are treated as unset: they are
 * skipped when writing, sizing, hashing and merging. Tags this message does not recognise are
 * collected in _unknownFields and written back out, so they survive a parse and re-serialize.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// SetAlarmConfig RPC 请求消息
  /// </summary>
  public sealed class SetAlarmConfigRequest : pb::IMessage<SetAlarmConfigRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser that builds each instance with the parameterless constructor and then merges
    /// the input into it.
    /// </summary>
    private static readonly pb::MessageParser<SetAlarmConfigRequest> _parser =
        new pb::MessageParser<SetAlarmConfigRequest>(() => new SetAlarmConfigRequest());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetAlarmConfigRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the descriptor at position 56 in the message list of the TagsReflection file
      // descriptor; that position must match the order in which the file declares its messages.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[56]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetAlarmConfigRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetAlarmConfigRequest(SetAlarmConfigRequest other) : this() {
      docName_ = other.docName_;
      saveType_ = other.saveType_;
      connItem_ = other.connItem_;
      // The strings are immutable and can be shared, but the unknown field set is passed through
      // UnknownFieldSet.Clone rather than shared by reference.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetAlarmConfigRequest Clone() {
      return new SetAlarmConfigRequest(this);
    }

    /// <summary>Field number for the "docName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // Null is rejected with an exception, so the field is always a string; the empty string is
        // the unset value.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "saveType" field.</summary>
    public const int SaveTypeFieldNumber = 2;
    private int saveType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SaveType {
      get { return saveType_; }
      set {
        // Any int is accepted, and zero counts as unset.
        saveType_ = value;
      }
    }

    /// <summary>Field number for the "connItem" field.</summary>
    public const int ConnItemFieldNumber = 3;
    private string connItem_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnItem {
      get { return connItem_; }
      set {
        connItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SetAlarmConfigRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetAlarmConfigRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DocName != other.DocName) return false;
      if (SaveType != other.SaveType) return false;
      if (ConnItem != other.ConnItem) return false;
      // The static object.Equals treats two null unknown field sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so a message with every field at its
      // default hashes to 1.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (SaveType != 0) hash ^= SaveType.GetHashCode();
      if (ConnItem.Length != 0) hash ^= ConnItem.GetHashCode();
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
      // Delegates to InternalWriteTo via the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DocName.Length != 0) {
        // Tag 10 is (1 << 3) | 2: field 1, length-delimited.
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (SaveType != 0) {
        // Tag 16 is (2 << 3) | 0: field 2, varint.
        output.WriteRawTag(16);
        output.WriteInt32(SaveType);
      }
      if (ConnItem.Length != 0) {
        // Tag 26 is (3 << 3) | 2: field 3, length-delimited.
        output.WriteRawTag(26);
        output.WriteString(ConnItem);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known ones, in the order they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // The 1 counts the single-byte tag, and the helper adds the length prefix plus the UTF-8
        // bytes. For example, DocName "ab" takes 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (SaveType != 0) {
        // A varint holds 7 bits per byte, so SaveType 5 costs 1 + 1 = 2 bytes. A negative value is
        // sign-extended and costs 1 + 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SaveType);
      }
      if (ConnItem.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnItem);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetAlarmConfigRequest other) {
      // A null source leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging cannot reset a field here back to empty or
      // zero.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.SaveType != 0) {
        SaveType = other.SaveType;
      }
      if (other.ConnItem.Length != 0) {
        ConnItem = other.ConnItem;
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
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below goes to the unknown fields, including a known field number
            // that arrives with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A field that appears more than once is overwritten each time, so the last value
            // wins.
            DocName = input.ReadString();
            break;
          }
          case 16: {
            SaveType = input.ReadInt32();
            break;
          }
          case 26: {
            ConnItem = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
