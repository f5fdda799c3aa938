/*
 * Defines a protobuf message that carries one string, ProjectsPath, as field 1, along with the
 * standard Google.Protobuf plumbing. Parsing goes through Parser or MergeFrom(CodedInputStream),
 * which hand off to InternalMergeFrom. Writing goes through WriteTo, which hands off to
 * InternalWriteTo, and CalculateSize predicts how many bytes that write produces. Fields read
 * under unrecognised tags are kept in _unknownFields and written back out, so they survive a parse
 * and re-serialise round trip. An empty path is the default and is skipped when writing.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace GrpcProto.Protos {

  public sealed class SetProjectsPathRequest : pb::IMessage<SetProjectsPathRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory builds a fresh, empty message for each parse, which is then
    /// filled by merging input into it.
    /// </summary>
    private static readonly pb::MessageParser<SetProjectsPathRequest> _parser = new pb::MessageParser<SetProjectsPathRequest>(() => new SetProjectsPathRequest());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in, so the writing,
    /// sizing and hashing code checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetProjectsPathRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in the generated reflection class's message list,
      // so this index must stay in step with that list.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[24]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetProjectsPathRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetProjectsPathRequest(SetProjectsPathRequest other) : this() {
      // Strings are immutable, so sharing the reference is enough, while the unknown fields are
      // cloned so the copy does not share a mutable set with the original.
      projectsPath_ = other.projectsPath_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetProjectsPathRequest Clone() {
      return new SetProjectsPathRequest(this);
    }

    /// <summary>Field number for the "projectsPath" field.</summary>
    public const int ProjectsPathFieldNumber = 1;
    /// <summary>
    /// Empty string is the proto3 default and means "not set" on the wire.
    /// </summary>
    private string projectsPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProjectsPath {
      get { return projectsPath_; }
      set {
        // Rejecting null keeps the field non-null, which lets the other methods read .Length
        // without checks.
        projectsPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SetProjectsPathRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetProjectsPathRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // C# string != is an ordinal comparison, so paths that differ only in case are unequal.
      if (ProjectsPath != other.ProjectsPath) return false;
      // Unknown fields take part in equality, so two messages with the same path but different
      // preserved data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty path adds nothing, so a default message with no unknown fields hashes to 1.
      if (ProjectsPath.Length != 0) hash ^= ProjectsPath.GetHashCode();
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
      // An empty path is omitted entirely, matching CalculateSize and the proto3 default.
      if (ProjectsPath.Length != 0) {
        // 10 is (field 1 << 3) | wire type 2, the length-delimited wire type used for strings.
        output.WriteRawTag(10);
        output.WriteString(ProjectsPath);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ProjectsPath.Length != 0) {
        // One byte for tag 10 plus the length prefix and UTF-8 bytes; for "abc" that is 1 + 1 + 3
        // = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectsPath);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetProjectsPathRequest other) {
      if (other == null) {
        return;
      }
      // An empty path in other does not clear this one, while a non-empty path replaces it.
      if (other.ProjectsPath.Length != 0) {
        ProjectsPath = other.ProjectsPath;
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
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10 is stored rather than dropped, so InternalWriteTo can write it
            // back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If tag 10 appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            ProjectsPath = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
