/*
 * Defines a protobuf message that carries a single string, ProjectPath, as field 1, and keeps any
 * fields it does not recognise. WriteTo hands the message to CodedOutputStream.WriteRawMessage,
 * which then calls InternalWriteTo. MergeFrom with an input stream goes through ReadRawMessage to
 * InternalMergeFrom. An empty path is the default value, so it is left off the wire, skipped when
 * hashing, and not copied when merging.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
/// <summary>
/// 添加或删除项目后，需要更新项目路径
/// </summary>
public sealed class GetProjectPathReply : pb::IMessage<GetProjectPathReply>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser; its factory builds a fresh message for each parse.
  /// </summary>
  private static readonly pb::MessageParser<GetProjectPathReply> _parser = new pb::MessageParser<GetProjectPathReply>(() => new GetProjectPathReply());
  /// <summary>
  /// Stays null until an unrecognised field is read or merged in. Its contents are written back
  /// out, so those fields survive a read-write round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<GetProjectPathReply> Parser {
    get { return _parser; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Entry 25 must be this message's position among the descriptor's message types, or reflection
    // will describe a different message.
    get { return global::GrpcProto.Protos.HelpersReflection.Descriptor.MessageTypes[25]; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetProjectPathReply() {
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetProjectPathReply(GetProjectPathReply other) : this() {
    projectPath_ = other.projectPath_;
    // Strings are immutable, so sharing the path is harmless, but the unknown-field set is cloned
    // so the copy can be changed on its own.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public GetProjectPathReply Clone() {
    return new GetProjectPathReply(this);
  }

  /// <summary>Field number for the "ProjectPath" field.</summary>
  public const int ProjectPathFieldNumber = 1;
  /// <summary>
  /// Starts as "" and the setter rejects null, so the field is never null and the Length checks
  /// below need no null test.
  /// </summary>
  private string projectPath_ = "";
  /// <summary>
  /// 项目路径
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ProjectPath {
    get { return projectPath_; }
    set {
      projectPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as GetProjectPathReply);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(GetProjectPathReply other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Uses string equality, which is ordinal and case-sensitive.
    if (ProjectPath != other.ProjectPath) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // An empty path adds nothing, so a default message with no unknown fields hashes to 1.
    if (ProjectPath.Length != 0) hash ^= ProjectPath.GetHashCode();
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

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (ProjectPath.Length != 0) {
      // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type.
      output.WriteRawTag(10);
      output.WriteString(ProjectPath);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ProjectPath.Length != 0) {
      // One byte for the tag plus the length prefix and the UTF-8 bytes; for "abc" that is 1 + 1 +
      // 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectPath);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(GetProjectPathReply other) {
    if (other == null) {
      return;
    }
    // An empty incoming path leaves the current value in place, because proto3 cannot tell an
    // empty string from an unset one.
    if (other.ProjectPath.Length != 0) {
      ProjectPath = other.ProjectPath;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unrecognised tags are stored rather than dropped, so newer senders' fields pass
          // through.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If tag 10 appears more than once, each read overwrites the previous one, so the last
          // value wins.
          ProjectPath = input.ReadString();
          break;
        }
      }
    }
  }
}
#endregion

}
#endregion
