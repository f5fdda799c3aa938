/*
 * Holds a protobuf message with two strings and one int, and gives it copying, equality, hashing,
 * sizing, binary writing and parsing. Writing runs WriteTo into WriteRawMessage into
 * InternalWriteTo, and reading runs MergeFrom(CodedInputStream) into ReadRawMessage into
 * InternalMergeFrom. On both paths a field holding its default, an empty string or zero, is left
 * off the wire. CalculateSize follows the same skip rule as InternalWriteTo, so the size it
 * reports matches the bytes written. Tags the parser does not recognise are kept in _unknownFields
 * and written back out, so they survive a read and write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed partial class SetAlarmConfigRequest : pb::IMessage<SetAlarmConfigRequest>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser builds empty instances through the parameterless constructor and then
    /// merges input into them.
    /// </summary>
    private static readonly pb::MessageParser<SetAlarmConfigRequest> _parser = new pb::MessageParser<SetAlarmConfigRequest>(() => new SetAlarmConfigRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, so every use checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetAlarmConfigRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position in the file descriptor's message list, so a
      // different index would return another message's descriptor.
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
      // OnConstruction is a partial hook, and if no body is written for it the call is removed.
      OnConstruction();
      // Strings start empty rather than null, so the Length checks in hashing, writing, sizing and
      // merging never meet null.
      docName_ = "";
      connItem_ = "";
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetAlarmConfigRequest(SetAlarmConfigRequest other) : this() {
      // Strings are immutable, so sharing the references is enough for a copy, while the unknown
      // fields are cloned rather than shared.
      docName_ = other.docName_;
      saveType_ = other.saveType_;
      connItem_ = other.connItem_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetAlarmConfigRequest Clone() {
      return new SetAlarmConfigRequest(this);
    }

    /// <summary>Field number for the "DocName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // Null is rejected with an ArgumentNullException, which keeps the non-null rule set up by
        // the constructor.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SaveType" field.</summary>
    public const int SaveTypeFieldNumber = 2;
    private int saveType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SaveType {
      get { return saveType_; }
      set {
        // Any int is accepted, including negatives, and zero counts as unset, so it is not
        // written.
        saveType_ = value;
      }
    }

    /// <summary>Field number for the "ConnItem" field.</summary>
    public const int ConnItemFieldNumber = 3;
    private string connItem_;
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
      // The as cast yields null for any other type, and the typed overload then returns false.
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
      // The static object.Equals treats two null sets as equal, so two messages that have no
      // unknown fields can still match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default add nothing to the hash, so equal messages get equal hashes.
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
      // Returns the message as JSON text, meant for diagnostics.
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
      // Each tag byte is (field number << 3) | wire type: 10 is field 1 length-delimited, 16 is
      // field 2 varint, 26 is field 3 length-delimited. For example, DocName "ab" is written as
      // 10, 2, 'a', 'b'.
      if (DocName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (SaveType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(SaveType);
      }
      if (ConnItem.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ConnItem);
      }
      if (_unknownFields != null) {
        // Unknown fields are always written after the known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // One byte covers the tag, and ComputeStringSize includes the length prefix. For example,
        // DocName "ab" gives 1 + 3 = 4 bytes, and SaveType 300 gives 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (SaveType != 0) {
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
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a source with an empty DocName cannot clear this
      // message's DocName.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.SaveType != 0) {
        SaveType = other.SaveType;
      }
      if (other.ConnItem.Length != 0) {
        ConnItem = other.ConnItem;
      }
      // Unknown fields from both messages are combined rather than replaced.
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
            // Every other tag goes here, including a known field number arriving with an
            // unexpected wire type, such as tag 8 for field 1.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, each read overwrites the last, so the final
            // occurrence wins.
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

  #endregion

}

#endregion Designer generated code
