#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
public sealed class ReadDynamicTagsNamesReply : pb::IMessage<ReadDynamicTagsNamesReply>
    , pb::IBufferMessage
{
    private static readonly pb::MessageParser<ReadDynamicTagsNamesReply> _parser = new pb::MessageParser<ReadDynamicTagsNamesReply>(() => new ReadDynamicTagsNamesReply());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>Field number for the "file_bytes" field.</summary>
    public const int FileBytesFieldNumber = 1;
    private pb::ByteString fileBytes_ = pb::ByteString.Empty;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ReadDynamicTagsNamesReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return TagsReflection.Descriptor.MessageTypes[264]; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Constructs a new ReadDynamicTagsNamesReply instance
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ReadDynamicTagsNamesReply() {
      fileBytes_ = pb::ByteString.Empty;
    }

    /// <summary>
    /// Clones a ReadDynamicTagsNamesReply
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ReadDynamicTagsNamesReply(ReadDynamicTagsNamesReply other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      fileBytes_ = other.fileBytes_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ReadDynamicTagsNamesReply Clone() {
      return new ReadDynamicTagsNamesReply(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString FileBytes {
      get { return fileBytes_; }
      set {
        fileBytes_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReadDynamicTagsNamesReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ReadDynamicTagsNamesReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FileBytes != other.FileBytes) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (FileBytes.Length != 0) hash ^= FileBytes.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (FileBytes.Length != 0) {
        output.WriteRawTag(10);
        output.WriteBytes(FileBytes);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (FileBytes.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(FileBytes);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReadDynamicTagsNamesReply other) {
      if (other == null) {
        return;
      }
      if (other.FileBytes.Length != 0) {
        FileBytes = other.FileBytes;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            FileBytes = input.ReadBytes();
            break;
          }
        }
      }
    }
}
}
#endregion
