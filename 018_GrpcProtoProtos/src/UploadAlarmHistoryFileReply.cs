/*
 * Defines a protobuf reply message with one boolean field, read and written through the
 * Google.Protobuf runtime. Parsing runs from Parser or MergeFrom(CodedInputStream) into
 * ReadRawMessage, which calls InternalMergeFrom. Writing runs from WriteTo into WriteRawMessage,
 * which calls InternalWriteTo. CalculateSize must report the same byte count that InternalWriteTo
 * emits. Tags the message does not recognise are kept in _unknownFields, written back out, and
 * counted in equality and hashing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class UploadAlarmHistoryFileReply : pb::IMessage<UploadAlarmHistoryFileReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda gives the shared parser a new empty instance for each message it parses.
    /// </summary>
    private static readonly pb::MessageParser<UploadAlarmHistoryFileReply> _parser = new pb::MessageParser<UploadAlarmHistoryFileReply>(() => new UploadAlarmHistoryFileReply());
    /// <summary>
    /// Stays null until an unrecognised tag is parsed or merged in; every method treats null as "no
    /// unknown fields".
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UploadAlarmHistoryFileReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by its position (51) in the file's message list, so the index must
      // match where this message sits in that list.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[51]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UploadAlarmHistoryFileReply() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UploadAlarmHistoryFileReply(UploadAlarmHistoryFileReply other) : this() {
      // The unknown fields go through UnknownFieldSet.Clone rather than sharing the reference; the
      // bool is a value and is copied directly.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      hasUploaded_ = other.hasUploaded_;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public UploadAlarmHistoryFileReply Clone() {
      return new UploadAlarmHistoryFileReply(this);
    }

    /// <summary>Field number for the "hasUploaded" field.</summary>
    public const int HasUploadedFieldNumber = 1;
    private bool hasUploaded_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool HasUploaded {
      get { return hasUploaded_; }
      set {
        hasUploaded_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UploadAlarmHistoryFileReply);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(UploadAlarmHistoryFileReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // A field left at false and a field explicitly set to false compare equal, because a bool
      // carries no presence bit.
      if (HasUploaded != other.HasUploaded) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A false field adds nothing to the hash, so a default message with no unknown fields hashes
      // to 1.
      if (HasUploaded != false) hash ^= HasUploaded.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 omits a field at its default value, so false writes no bytes at all. Tag 8 is field
      // 1 shifted left 3 bits with varint wire type 0.
      if (HasUploaded != false) {
        output.WriteRawTag(8);
        output.WriteBool(HasUploaded);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (HasUploaded != false) {
        // One byte for tag 8 plus one byte for the bool varint, so a true field costs 2 bytes.
        // This must match InternalWriteTo.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UploadAlarmHistoryFileReply other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging a message whose field is false never clears a true
      // already held here.
      if (other.HasUploaded != false) {
        HasUploaded = other.HasUploaded;
      }
      // Combines both sets of unknown fields; the result can stay null when neither message has
      // any.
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
            // Unrecognised tags, including field 1 sent with a wrong wire type, are saved for
            // round-tripping rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated field 1 overwrites the earlier value, so the last occurrence in the input
            // wins.
            HasUploaded = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
