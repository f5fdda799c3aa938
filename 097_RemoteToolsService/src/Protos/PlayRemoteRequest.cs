/*
 * Holds a request message with two string fields, a target path and a project name, and converts
 * it to and from the protobuf wire format. Parsing enters through Parser or
 * MergeFrom(CodedInputStream), which route to InternalMergeFrom. Writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize returns the byte count under the same skip-empty rules. Both
 * strings start empty and the setters refuse null, so every Length check runs without a null test.
 * Fields with unrecognised tags are kept in _unknownFields and carried through copying, merging,
 * equality, hashing and writing.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace RemoteToolsService.Protos {

  /// <summary>
  ///Play remote machine
  /// </summary>
  public sealed class PlayRemoteRequest : pb::IMessage<PlayRemoteRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser whose factory creates a fresh empty message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<PlayRemoteRequest> _parser = new pb::MessageParser<PlayRemoteRequest>(() => new PlayRemoteRequest());
    /// <summary>
    /// Holds wire fields whose tags this message does not recognise. It stays null until one is
    /// read or merged in, which is why each use either checks for null or goes through
    /// UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<PlayRemoteRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Returns the descriptor at this message's position in ProjectReflection's message list.
      get { return ProjectReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PlayRemoteRequest() {
      // Starting both fields as empty strings keeps the non-null rule the setters enforce, so
      // Length checks elsewhere never dereference null.
      targetPath_ = "";
      projectName_ = "";
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PlayRemoteRequest(PlayRemoteRequest other) : this() {
      targetPath_ = other.targetPath_;
      projectName_ = other.projectName_;
      // Strings are immutable and can be shared, but the unknown-field set is cloned so that later
      // merges into one copy do not alter the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public PlayRemoteRequest Clone() {
      return new PlayRemoteRequest(this);
    }

    /// <summary>Field number for the "TargetPath" field.</summary>
    public const int TargetPathFieldNumber = 1;
    private string targetPath_;
    /// <summary>
    ///remote machine name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string TargetPath {
      get { return targetPath_; }
      set {
        // Null is rejected with an exception. An empty string is the unset value and is never
        // written to the wire.
        targetPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ProjectName" field.</summary>
    public const int ProjectNameFieldNumber = 2;
    private string projectName_;
    /// <summary>
    ///Play project name
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ProjectName {
      get { return projectName_; }
      set {
        projectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as PlayRemoteRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(PlayRemoteRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TargetPath != other.TargetPath) return false;
      if (ProjectName != other.ProjectName) return false;
      // Unknown fields also take part, so two messages with equal known fields but different
      // unrecognised data compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings are skipped, so a message with both fields empty and no unknown fields
      // hashes to 1, the same as any other such message.
      if (TargetPath.Length != 0) hash ^= TargetPath.GetHashCode();
      if (ProjectName.Length != 0) hash ^= ProjectName.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TargetPath.Length != 0) {
        // Tag 10 is field number 1 shifted left three bits and combined with wire type 2
        // (length-delimited): (1 << 3) | 2 = 10. The string follows as a length prefix and its
        // UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(TargetPath);
      }
      if (ProjectName.Length != 0) {
        // Tag 18 is (2 << 3) | 2, field 2 as a length-delimited string.
        output.WriteRawTag(18);
        output.WriteString(ProjectName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (TargetPath.Length != 0) {
        // This counts one byte for the tag plus the length prefix and the UTF-8 bytes, so "ab"
        // takes 1 + 1 + 2 = 4. Empty fields are skipped here exactly as in InternalWriteTo, so the
        // computed size matches the written bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetPath);
      }
      if (ProjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(PlayRemoteRequest other) {
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite. Merging in a message whose field is empty leaves the
      // current value in place rather than clearing it.
      if (other.TargetPath.Length != 0) {
        TargetPath = other.TargetPath;
      }
      if (other.ProjectName.Length != 0) {
        ProjectName = other.ProjectName;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
      // than once keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 10 and 18 are stored rather than dropped, so they survive a later
            // write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            TargetPath = input.ReadString();
            break;
          }
          case 18: {
            ProjectName = input.ReadString();
            break;
          }
        }
      }
    }

  }
}
