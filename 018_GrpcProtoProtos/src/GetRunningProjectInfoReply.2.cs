/*
 * A protobuf message carrying a redundancy flag, a project name, two server address strings, a
 * port and an integer status for another server. Data leaves through WriteTo, which reaches
 * InternalWriteTo, and CalculateSize predicts the byte count of that same output. Data arrives
 * through MergeFrom(CodedInputStream) and the static Parser, which reach InternalMergeFrom and
 * dispatch on wire tags. Tags it does not recognise are kept in _unknownFields, so they are
 * written back out again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  public sealed class GetRunningProjectInfoReply: pb::IMessage<GetRunningProjectInfoReply>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared by all parses; the factory lambda gives each parse a fresh empty instance to merge
    /// into.
    /// </summary>
    private static readonly pb::MessageParser<GetRunningProjectInfoReply> _parser
      = new pb::MessageParser<GetRunningProjectInfoReply>(() => new GetRunningProjectInfoReply());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, which is why hashing, writing
    /// and sizing check it for null first.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetRunningProjectInfoReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position, zero-based index 55, in MasterListenerReflection's
      // file descriptor.
      get { return MasterListenerReflection.Descriptor.MessageTypes[55]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoReply(GetRunningProjectInfoReply other) : this() {
      // Strings are immutable in .NET, so copying their references is enough to make the copy
      // independent.
      isAppRedundant_ = other.isAppRedundant_;
      projectName_ = other.projectName_;
      serverIP1_ = other.serverIP1_;
      serverIP2_ = other.serverIP2_;
      port_ = other.port_;
      otherServerStatus_ = other.otherServerStatus_;
      // The unknown fields are cloned rather than shared, so later merges into the copy leave the
      // original untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoReply Clone() {
      return new GetRunningProjectInfoReply(this);
    }

    /// <summary>Field number for the "IsAppRedundant" field.</summary>
    public const int IsAppRedundantFieldNumber = 1;
    private bool isAppRedundant_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsAppRedundant {
      get { return isAppRedundant_; }
      set {
        isAppRedundant_ = value;
      }
    }

    /// <summary>Field number for the "ProjectName" field.</summary>
    public const int ProjectNameFieldNumber = 2;
    /// <summary>
    /// Starting at "" rather than null lets the Length checks in hashing, writing, sizing and
    /// merging run without a null test.
    /// </summary>
    private string projectName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProjectName {
      get { return projectName_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so this field can only hold a
        // string, possibly empty.
        projectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ServerIP1" field.</summary>
    public const int ServerIP1FieldNumber = 3;
    private string serverIP1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ServerIP1 {
      get { return serverIP1_; }
      set {
        serverIP1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ServerIP2" field.</summary>
    public const int ServerIP2FieldNumber = 4;
    private string serverIP2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ServerIP2 {
      get { return serverIP2_; }
      set {
        serverIP2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Port" field.</summary>
    public const int PortFieldNumber = 5;
    private int port_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int Port {
      get { return port_; }
      set {
        port_ = value;
      }
    }

    /// <summary>Field number for the "OtherServerStatus" field.</summary>
    public const int OtherServerStatusFieldNumber = 6;
    /// <summary>
    /// The code does not interpret this value. It is only stored, compared and serialized as a
    /// plain int32.
    /// </summary>
    private int otherServerStatus_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int OtherServerStatus {
      get { return otherServerStatus_; }
      set {
        otherServerStatus_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetRunningProjectInfoReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetRunningProjectInfoReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IsAppRedundant != other.IsAppRedundant) return false;
      if (ProjectName != other.ProjectName) return false;
      if (ServerIP1 != other.ServerIP1) return false;
      if (ServerIP2 != other.ServerIP2) return false;
      if (Port != other.Port) return false;
      if (OtherServerStatus != other.OtherServerStatus) return false;
      // Unknown fields count towards equality, so two messages with equal known fields but
      // different unrecognised data are unequal.
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Each non-default field is XORed into a seed of 1. Equal messages compare the same fields,
      // so they always get equal hashes.
      int hash = 1;
      if (IsAppRedundant != false) hash ^= IsAppRedundant.GetHashCode();
      if (ProjectName.Length != 0) hash ^= ProjectName.GetHashCode();
      if (ServerIP1.Length != 0) hash ^= ServerIP1.GetHashCode();
      if (ServerIP2.Length != 0) hash ^= ServerIP2.GetHashCode();
      if (Port != 0) hash ^= Port.GetHashCode();
      if (OtherServerStatus != 0) hash ^= OtherServerStatus.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces a JSON rendering meant for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A field is written only when it differs from its default (false, "" or 0), so a default
      // value costs no bytes. A reader then sees it as absent and falls back to the same default.
      if (IsAppRedundant != false) {
        // A tag is (field number << 3) | wire type. Field 1 with varint type 0 gives 1<<3|0 = 8.
        output.WriteRawTag(8);
        output.WriteBool(IsAppRedundant);
      }
      if (ProjectName.Length != 0) {
        // Field 2 with length-delimited type 2 gives 2<<3|2 = 18. Likewise, fields 3 and 4 give 26
        // and 34.
        output.WriteRawTag(18);
        output.WriteString(ProjectName);
      }
      if (ServerIP1.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ServerIP1);
      }
      if (ServerIP2.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ServerIP2);
      }
      if (Port != 0) {
        // Field 5 with varint type gives 5<<3|0 = 40, and field 6 gives 48.
        output.WriteRawTag(40);
        output.WriteInt32(Port);
      }
      if (OtherServerStatus != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(OtherServerStatus);
      }
      // Unknown fields are written last, after the known fields in field-number order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IsAppRedundant != false) {
        // One tag byte plus one byte for the encoded bool.
        size += 1 + 1;
      }
      if (ProjectName.Length != 0) {
        // The leading 1 is the one-byte tag. ComputeStringSize counts the length prefix plus the
        // UTF-8 bytes, so "abc" sizes as 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectName);
      }
      if (ServerIP1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerIP1);
      }
      if (ServerIP2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerIP2);
      }
      if (Port != 0) {
        // For example, Port 8080 needs a two-byte varint (it is above 127 and below 16384), so it
        // adds 1 + 2 = 3. A negative int32 takes ten varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Port);
      }
      if (OtherServerStatus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(OtherServerStatus);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetRunningProjectInfoReply other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field back to false, "" or
      // 0. For example, merging a message whose Port is 0 keeps the current Port.
      if (other.IsAppRedundant != false) {
        IsAppRedundant = other.IsAppRedundant;
      }
      if (other.ProjectName.Length != 0) {
        ProjectName = other.ProjectName;
      }
      if (other.ServerIP1.Length != 0) {
        ServerIP1 = other.ServerIP1;
      }
      if (other.ServerIP2.Length != 0) {
        ServerIP2 = other.ServerIP2;
      }
      if (other.Port != 0) {
        Port = other.Port;
      }
      if (other.OtherServerStatus != 0) {
        OtherServerStatus = other.OtherServerStatus;
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom below through IBufferMessage.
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
            // Tags not listed below, including a known field number arriving with an unexpected
            // wire type, are stored in _unknownFields instead of failing.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If a tag repeats in the input, each read overwrites the last, so the final
            // occurrence wins.
            IsAppRedundant = input.ReadBool();
            break;
          }
          case 18: {
            // Setting through the property routes the value through the CheckNotNull guard.
            ProjectName = input.ReadString();
            break;
          }
          case 26: {
            ServerIP1 = input.ReadString();
            break;
          }
          case 34: {
            ServerIP2 = input.ReadString();
            break;
          }
          case 40: {
            // ReadInt32 reads a varint, the same encoding that WriteInt32 and ComputeInt32Size
            // use.
            Port = input.ReadInt32();
            break;
          }
          case 48: {
            // Tag 48 is field 6 with varint type, matching the tag that InternalWriteTo writes for
            // OtherServerStatus.
            OtherServerStatus = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
