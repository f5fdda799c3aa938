/*
 * Holds a four-field protobuf request (a project name, a file path, a relative-path flag and raw
 * file content) and converts it to and from the protobuf wire format. Writing goes from WriteTo
 * into InternalWriteTo, which emits only fields that differ from their defaults; CalculateSize
 * applies the same checks, so the computed size matches the bytes written. Reading goes from
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on each tag and keeps
 * unrecognized fields in _unknownFields so that they are written back out again. Equality,
 * hashing, cloning and message merging all cover the same four fields plus that unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
public sealed partial class UploadRecipeFileRequest : pb::IMessage<UploadRecipeFileRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory supplies an empty instance that parsing then fills through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<UploadRecipeFileRequest> _parser = new pb::MessageParser<UploadRecipeFileRequest>(() => new UploadRecipeFileRequest());
  /// <summary>
  /// Stays null until an unrecognized field is read or merged in, so every member that uses it
  /// either checks for null or hands it to UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<UploadRecipeFileRequest> Parser { get { return _parser; } }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by its position in the reflection class's list of message
    // types.
    get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[33]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UploadRecipeFileRequest() {
    // OnConstruction runs before the defaults below are assigned, so any value it gives these
    // fields is overwritten.
    OnConstruction();
    // Strings and bytes start empty rather than null, which the Length checks in hashing, writing,
    // sizing and merging rely on.
    projectName_ = "";
    filePath_ = "";
    fileContent_ = pb::ByteString.Empty;
  }

  partial void OnConstruction();

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UploadRecipeFileRequest(UploadRecipeFileRequest other) : this() {
    // Strings and the immutable ByteString are shared by reference, and only the unknown-field set
    // is cloned.
    projectName_ = other.projectName_;
    filePath_ = other.filePath_;
    isRelativePath_ = other.isRelativePath_;
    fileContent_ = other.fileContent_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public UploadRecipeFileRequest Clone() {
    return new UploadRecipeFileRequest(this);
  }

  public const int ProjectNameFieldNumber = 1;
  private string projectName_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ProjectName {
    get { return projectName_; }
    set {
      // Rejects null, so the Length checks elsewhere never meet a null string.
      projectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int FilePathFieldNumber = 2;
  private string filePath_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string FilePath {
    get { return filePath_; }
    set {
      filePath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int IsRelativePathFieldNumber = 3;
  private bool isRelativePath_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsRelativePath {
    get { return isRelativePath_; }
    set {
      isRelativePath_ = value;
    }
  }

  public const int FileContentFieldNumber = 4;
  private pb::ByteString fileContent_;
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString FileContent {
    get { return fileContent_; }
    set {
      // Like the string setters, this rejects null; use ByteString.Empty for no content.
      fileContent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A non-matching type becomes null through the as cast, and the typed overload treats null as
    // unequal.
    return Equals(other as UploadRecipeFileRequest);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(UploadRecipeFileRequest other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ProjectName != other.ProjectName) return false;
    if (FilePath != other.FilePath) return false;
    if (IsRelativePath != other.IsRelativePath) return false;
    // ByteString equality compares contents, so two separately read copies of the same bytes are
    // equal.
    if (FileContent != other.FileContent) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Only non-default fields are folded in, so a message with all fields at their defaults and no
    // unknown fields hashes to 1.
    if (ProjectName.Length != 0) hash ^= ProjectName.GetHashCode();
    if (FilePath.Length != 0) hash ^= FilePath.GetHashCode();
    if (IsRelativePath != false) hash ^= IsRelativePath.GetHashCode();
    if (FileContent.Length != 0) hash ^= FileContent.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (ProjectName.Length != 0) {
      // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2.
      output.WriteRawTag(10);
      output.WriteString(ProjectName);
    }
    if (FilePath.Length != 0) {
      // Tag 18 is (2 << 3) | 2, field 2 length-delimited.
      output.WriteRawTag(18);
      output.WriteString(FilePath);
    }
    if (IsRelativePath != false) {
      // Tag 24 is (3 << 3) | 0, field 3 as a varint; it is written only when true.
      output.WriteRawTag(24);
      output.WriteBool(IsRelativePath);
    }
    if (FileContent.Length != 0) {
      // Tag 34 is (4 << 3) | 2; the bytes are written with a length prefix.
      output.WriteRawTag(34);
      output.WriteBytes(FileContent);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ProjectName.Length != 0) {
      // Each tag fits in one byte because the field number is below 16; ComputeStringSize counts
      // the length prefix and the UTF-8 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectName);
    }
    if (FilePath.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FilePath);
    }
    if (IsRelativePath != false) {
      // One byte for tag 24 and one for the varint encoding of true.
      size += 1 + 1;
    }
    if (FileContent.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(FileContent);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(UploadRecipeFileRequest other) {
    // Merging null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so merging cannot clear a field: merging a message whose
    // ProjectName is empty keeps the current name.
    if (other.ProjectName.Length != 0) {
      ProjectName = other.ProjectName;
    }
    if (other.FilePath.Length != 0) {
      FilePath = other.FilePath;
    }
    if (other.IsRelativePath != false) {
      IsRelativePath = other.IsRelativePath;
    }
    if (other.FileContent.Length != 0) {
      FileContent = other.FileContent;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags this message does not recognize are kept rather than dropped, so they are written
          // out again by InternalWriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A field that appears more than once is assigned each time, so the last occurrence
          // wins.
          ProjectName = input.ReadString();
          break;
        }
        case 18: {
          FilePath = input.ReadString();
          break;
        }
        case 24: {
          // ReadBool reads a varint, and any nonzero value reads as true.
          IsRelativePath = input.ReadBool();
          break;
        }
        case 34: {
          // The content is read as one length-delimited block into a new ByteString.
          FileContent = input.ReadBytes();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
