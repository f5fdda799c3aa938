/*
 * Defines a protobuf message that carries one string, the projects path, as field 1. The static
 * parser builds an empty instance and fills it through InternalMergeFrom. WriteTo goes through
 * InternalWriteTo, and CalculateSize gives the byte count that writing produces. Fields with tags
 * the message does not recognise are kept in _unknownFields. Copying, merging, equality, hashing
 * and writing all carry those unknown fields along with the path.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;

namespace GrpcProto.Protos {
  public sealed class SetProjectsPathRequest : global::Google.Protobuf.IMessage<SetProjectsPathRequest>, global::Google.Protobuf.IMessage, global::System.IEquatable<SetProjectsPathRequest>, pb::IDeepCloneable<SetProjectsPathRequest>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser serves all parses, and its factory only supplies the blank instance that
    /// parsing then fills.
    /// </summary>
    private static readonly global::Google.Protobuf.MessageParser<SetProjectsPathRequest> _parser = new global::Google.Protobuf.MessageParser<SetProjectsPathRequest>(() => new SetProjectsPathRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged, so the null checks below skip it for
    /// ordinary messages.
    /// </summary>
    private global::Google.Protobuf.UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetProjectsPathRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // The index must match this message's position in the generated file descriptor's list of
      // message types.
      get { return MasterListenerReflection.Descriptor.MessageTypes[24]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetProjectsPathRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetProjectsPathRequest(SetProjectsPathRequest other) : this() {
      projectsPath_ = other.projectsPath_;
      // The unknown-field set is cloned rather than shared, so later merges into the copy leave
      // the source untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetProjectsPathRequest Clone() {
      return new SetProjectsPathRequest(this);
    }

    public const int ProjectsPathFieldNumber = 1;
    /// <summary>
    /// Empty is the proto3 default, and an empty path is never written to the wire.
    /// </summary>
    private string projectsPath_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProjectsPath {
      get { return projectsPath_; }
      set {
        // Null throws ArgumentNullException, so callers clear the path by assigning an empty
        // string.
        projectsPath_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SetProjectsPathRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetProjectsPathRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality here is an ordinal comparison, so paths that differ only in case are
      // unequal.
      if (ProjectsPath != other.ProjectsPath) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ProjectsPath.Length != 0) {
        // Tag 10 is field number 1 shifted left by three, combined with wire type 2 for
        // length-delimited data.
        output.WriteRawTag(10);
        output.WriteString(ProjectsPath);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ProjectsPath.Length != 0) {
        // The cost is one tag byte plus the length prefix plus the UTF-8 bytes. For example, "abc"
        // costs 1 + 1 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectsPath);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetProjectsPathRequest other) {
      if (other == null) {
        return;
      }
      // An empty path in the source counts as unset, so merging can never clear a path that is
      // already set.
      if (other.ProjectsPath.Length != 0) {
        ProjectsPath = other.ProjectsPath;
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are stored rather than dropped, so re-serialising the message
            // writes them back out.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once in the input, each read overwrites the last, so
            // the final value wins.
            ProjectsPath = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
