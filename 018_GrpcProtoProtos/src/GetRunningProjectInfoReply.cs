/*
 * Holds one reply message carrying six protobuf fields: a redundancy flag, a project name, two
 * server address strings, a port and a status number. The standard protobuf runtime drives it: the
 * static parser builds an empty instance and fills it through InternalMergeFrom, while WriteTo and
 * CalculateSize go through InternalWriteTo's field rules. Every path follows proto3 rules, so
 * fields equal to their default (false, empty string, zero) are never written, are skipped when
 * merging and do not count towards the hash. Tags this class does not know are kept in
 * _unknownFields and written back out, so they survive a parse and re-serialize round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>
  /// Generated code.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class GetRunningProjectInfoReply : pb::IMessage<GetRunningProjectInfoReply>, pb::IBufferMessage
  {
    /// <summary>
    /// The factory only makes an empty instance; the parser then fills it by reading the input
    /// through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<GetRunningProjectInfoReply> _parser = new pb::MessageParser<GetRunningProjectInfoReply>(() => new GetRunningProjectInfoReply());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, and every method here checks for
    /// null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetRunningProjectInfoReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the descriptor at this index in MasterListenerReflection's message list, so the
      // metadata depends on this class's position there.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[56]; }
    }

    /// <summary>
    /// The explicit interface member hands back the same static descriptor, so code that only holds
    /// an IMessage sees the same metadata.
    /// </summary>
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
      // The strings can be shared between copies because .NET strings are immutable; only the
      // unknown-field set is cloned, so later merges into one copy do not change the other.
      isAppRedundant_ = other.isAppRedundant_;
      projectName_ = other.projectName_;
      serverIP1_ = other.serverIP1_;
      serverIP2_ = other.serverIP2_;
      port_ = other.port_;
      otherServerStatus_ = other.otherServerStatus_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRunningProjectInfoReply Clone() {
      return new GetRunningProjectInfoReply(this);
    }

    /// <summary>Field number for the "IsAppRedundant" field.</summary>
    public const int IsAppRedundantFieldNumber = 1;
    /// <summary>
    /// Sent as field 1 with wire tag 8 (field 1 shifted left three bits, varint type 0), and only
    /// when true.
    /// </summary>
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
    private string projectName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProjectName {
      get { return projectName_; }
      set {
        // CheckNotNull throws on null, so the string fields never hold null, and the Length checks
        // in GetHashCode, InternalWriteTo and MergeFrom depend on that.
        projectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ServerIP1" field.</summary>
    public const int ServerIP1FieldNumber = 3;
    /// <summary>
    /// Like the other strings it starts as the empty string, the proto3 default, which is never put
    /// on the wire.
    /// </summary>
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
    /// <summary>
    /// Written as a plain int32 varint, so a negative port takes ten bytes on the wire, not a few.
    /// </summary>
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
    /// There is no range check and no enum behind it; any int32 round-trips unchanged.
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
      // Fields are compared by value in field-number order, and a difference in any one of them
      // gives false.
      if (IsAppRedundant != other.IsAppRedundant) return false;
      if (ProjectName != other.ProjectName) return false;
      if (ServerIP1 != other.ServerIP1) return false;
      if (ServerIP2 != other.ServerIP2) return false;
      if (Port != other.Port) return false;
      if (OtherServerStatus != other.OtherServerStatus) return false;
      // The static object.Equals treats two null unknown-field sets as equal, so two messages that
      // never saw unknown tags can still match.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default-valued fields are left out of the XOR, so a field left unset and one set to its
      // default hash alike, matching Equals.
      if (IsAppRedundant != false) hash ^= IsAppRedundant.GetHashCode();
      if (ProjectName.Length != 0) hash ^= ProjectName.GetHashCode();
      if (ServerIP1.Length != 0) hash ^= ServerIP1.GetHashCode();
      if (ServerIP2.Length != 0) hash ^= ServerIP2.GetHashCode();
      if (Port != 0) hash ^= Port.GetHashCode();
      if (OtherServerStatus != 0) hash ^= OtherServerStatus.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Gives a JSON-style text for logging and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage runs InternalWriteTo below, so both write paths produce the same bytes.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (IsAppRedundant != false) {
        // Tag 8 means field 1, varint; the tags that follow are 18, 26 and 34 (fields 2 to 4,
        // length-delimited type 2) and then 40 and 48 (fields 5 and 6, varint).
        output.WriteRawTag(8);
        output.WriteBool(IsAppRedundant);
      }
      if (ProjectName.Length != 0) {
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
        output.WriteRawTag(40);
        output.WriteInt32(Port);
      }
      if (OtherServerStatus != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(OtherServerStatus);
      }
      // Unknown fields are written after the known ones, so data from a newer sender is passed on.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (IsAppRedundant != false) {
        // A true bool costs one tag byte plus one value byte, so IsAppRedundant alone gives a size
        // of 2.
        size += 1 + 1;
      }
      if (ProjectName.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes: for ProjectName "abc"
        // that is 1 + 3, so the field adds 5 with its tag.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProjectName);
      }
      if (ServerIP1.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerIP1);
      }
      if (ServerIP2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerIP2);
      }
      if (Port != 0) {
        // For Port 80 the varint takes one byte, adding 2 in total; a negative port adds 11.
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
      // Merging from null is a no-op, not an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to its default: if
      // this Port is 5 and other.Port is 0, Port stays 5.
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
      // Unknown fields from both sides are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage runs InternalMergeFrom, so values already set stay unless the input carries
      // those fields.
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
            // Any tag not listed below, including a known field number sent with a different wire
            // type, is kept as an unknown field instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // When a field appears more than once in the input, each read overwrites the last, so
            // the final value wins.
            IsAppRedundant = input.ReadBool();
            break;
          }
          case 18: {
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
            Port = input.ReadInt32();
            break;
          }
          case 48: {
            OtherServerStatus = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
