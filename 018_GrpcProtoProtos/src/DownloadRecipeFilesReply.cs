/*
 * Defines a protobuf reply message that carries one file's bytes, a path string and a flag saying
 * whether that path is relative. Reads and writes go through the Google.Protobuf buffer interface,
 * which fills or emits the three fields by tag. Any tags the class does not recognize are kept in
 * an unknown-field set so they survive a round trip. Equality, hashing, size calculation and
 * merging all treat a field left at its default (empty bytes, empty string, false) as absent.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class DownloadRecipeFilesReply : pb::IMessage<DownloadRecipeFilesReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A shared parser whose factory builds empty instances for the library to fill while parsing.
    /// </summary>
    private static readonly pb::MessageParser<DownloadRecipeFilesReply> _parser = new pb::MessageParser<DownloadRecipeFilesReply>(() => new DownloadRecipeFilesReply());
    /// <summary>
    /// Holds unrecognized tags read from input; it stays null until one is met, and every method
    /// checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DownloadRecipeFilesReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The index selects this type from the file descriptor's message list, so it must keep
      // matching the order in which messages are declared there.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[64]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DownloadRecipeFilesReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DownloadRecipeFilesReply(DownloadRecipeFilesReply other) : this() {
      // ByteString and string are immutable, so sharing them between copies is harmless; only the
      // unknown-field set is cloned.
      fileContent_ = other.fileContent_;
      path_ = other.path_;
      isRelativePath_ = other.isRelativePath_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DownloadRecipeFilesReply Clone() {
      return new DownloadRecipeFilesReply(this);
    }

    /// <summary>Field number for the "FileContent" field.</summary>
    public const int FileContentFieldNumber = 1;
    private pb::ByteString fileContent_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pb::ByteString FileContent {
      get { return fileContent_; }
      set {
        // Null is rejected here, so FileContent and Path are never null and their Length checks
        // elsewhere need no null guard.
        fileContent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Path" field.</summary>
    public const int PathFieldNumber = 2;
    private string path_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Path {
      get { return path_; }
      set {
        path_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "IsRelativePath" field.</summary>
    public const int IsRelativePathFieldNumber = 3;
    private bool isRelativePath_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsRelativePath {
      get { return isRelativePath_; }
      set {
        isRelativePath_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DownloadRecipeFilesReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DownloadRecipeFilesReply other) {
      // A null argument is never equal, and the same reference is equal without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (FileContent != other.FileContent) return false;
      if (Path != other.Path) return false;
      if (IsRelativePath != other.IsRelativePath) return false;
      // Unknown fields take part in equality, so two messages with the same known fields can still
      // differ.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A default field is skipped, so a message with every field at its default hashes to 1 plus
      // only its unknown fields.
      if (FileContent.Length != 0) hash ^= FileContent.GetHashCode();
      if (Path.Length != 0) hash ^= Path.GetHashCode();
      if (IsRelativePath != false) hash ^= IsRelativePath.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits, OR'd with the wire type: 1<<3|2
      // gives 10 and 2<<3|2 gives 18, both length-delimited, and 3<<3|0 gives 24, a varint.
      // Default values are not written at all.
      if (FileContent.Length != 0) {
        output.WriteRawTag(10);
        output.WriteBytes(FileContent);
      }
      if (Path.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Path);
      }
      if (IsRelativePath != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsRelativePath);
      }
      if (_unknownFields != null) {
        // Unknown tags are written after the known ones, keeping data this type does not
        // understand.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (FileContent.Length != 0) {
        // One byte covers the tag, since any field number below 16 fits in a single tag byte.
        // ComputeBytesSize adds the length prefix and payload, so 3 content bytes give 1 + 1 + 3 =
        // 5.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(FileContent);
      }
      if (Path.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Path);
      }
      if (IsRelativePath != false) {
        // A true bool is one tag byte plus a one-byte varint.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DownloadRecipeFilesReply other) {
      // Merging from null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging cannot set Path back to empty or
      // IsRelativePath back to false once they are set.
      if (other.FileContent.Length != 0) {
        FileContent = other.FileContent;
      }
      if (other.Path.Length != 0) {
        Path = other.Path;
      }
      if (other.IsRelativePath != false) {
        IsRelativePath = other.IsRelativePath;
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
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field repeats, the
      // last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // An unrecognized tag is stored rather than rejected, so newer senders with extra
            // fields still parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            FileContent = input.ReadBytes();
            break;
          }
          case 18: {
            Path = input.ReadString();
            break;
          }
          case 24: {
            IsRelativePath = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
