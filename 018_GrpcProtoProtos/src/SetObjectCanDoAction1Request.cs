/*
 * Holds a message of three strings and one bool and converts it to and from the protobuf binary
 * wire format. Reading goes from MergeFrom(CodedInputStream) through ReadRawMessage into
 * InternalMergeFrom, and writing goes from WriteTo through WriteRawMessage into InternalWriteTo.
 * CalculateSize has to agree byte for byte with what InternalWriteTo emits. Fields at their
 * default value (empty string or false) are not written, not counted in the size or hash, and not
 * copied by MergeFrom. Tags the parser does not recognise are kept in _unknownFields, so they
 * survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class SetObjectCanDoAction1Request : pb::IMessage<SetObjectCanDoAction1Request>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory gives the parser an empty instance, which it then fills by merging the input
    /// bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<SetObjectCanDoAction1Request> _parser = new pb::MessageParser<SetObjectCanDoAction1Request>(() => new SetObjectCanDoAction1Request());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in, and Equals, GetHashCode, the
    /// writer and the size count all accept null here.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetObjectCanDoAction1Request> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's entry by its position in the generated file descriptor, so the index
      // must match the order of message types in that descriptor.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[18]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction1Request() {
      // Partial hook; if no implementation is supplied anywhere, the compiler removes the call.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction1Request(SetObjectCanDoAction1Request other) : this() {
      // Strings are immutable, so sharing references is enough; the unknown field set is cloned so
      // that later merges into either copy do not affect the other.
      docName_ = other.docName_;
      objectName_ = other.objectName_;
      profileName_ = other.profileName_;
      permission_ = other.permission_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction1Request Clone() {
      return new SetObjectCanDoAction1Request(this);
    }

    /// <summary>Field number for the "docName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // CheckNotNull throws on null, so the string fields are never null, and the Length checks
        // elsewhere depend on that.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "objectName" field.</summary>
    public const int ObjectNameFieldNumber = 2;
    private string objectName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ObjectName {
      get { return objectName_; }
      set {
        objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "profileName" field.</summary>
    public const int ProfileNameFieldNumber = 3;
    private string profileName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ProfileName {
      get { return profileName_; }
      set {
        profileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "permission" field.</summary>
    public const int PermissionFieldNumber = 4;
    private bool permission_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Permission {
      get { return permission_; }
      set {
        permission_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload then returns false.
      return Equals(other as SetObjectCanDoAction1Request);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetObjectCanDoAction1Request other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DocName != other.DocName) return false;
      if (ObjectName != other.ObjectName) return false;
      if (ProfileName != other.ProfileName) return false;
      if (Permission != other.Permission) return false;
      // The static object.Equals treats two null sets as equal and one null set as unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the non-default fields, so two messages that compare equal
      // also hash equal, because defaults add nothing.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
      if (ProfileName.Length != 0) hash ^= ProfileName.GetHashCode();
      if (Permission != false) hash ^= Permission.GetHashCode();
      if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (DocName.Length != 0) {
        // A tag is field number shifted left by 3 OR wire type: 10 = 1<<3|2 (length-delimited), 18
        // = 2<<3|2, 26 = 3<<3|2, and 32 = 4<<3|0 (varint).
        output.WriteRawTag(10);
        output.WriteString(DocName);
      }
      if (ObjectName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ObjectName);
      }
      if (ProfileName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ProfileName);
      }
      if (Permission != false) {
        output.WriteRawTag(32);
        output.WriteBool(Permission);
      }
      // Unknown fields are written after the known ones, so data this type cannot interpret is
      // passed through unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // One byte for the tag (field numbers below 16 fit in one byte), plus the length prefix
        // and UTF-8 bytes; for "ab" that is 1 + 1 + 2 = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (ObjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
      }
      if (ProfileName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfileName);
      }
      if (Permission != false) {
        // One tag byte plus one varint byte for the bool, which true encodes as 1.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetObjectCanDoAction1Request other) {
      // Merging a null message leaves this one unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field here back to an
      // empty string or false.
      if (other.DocName.Length != 0) {
        DocName = other.DocName;
      }
      if (other.ObjectName.Length != 0) {
        ObjectName = other.ObjectName;
      }
      if (other.ProfileName.Length != 0) {
        ProfileName = other.ProfileName;
      }
      if (other.Permission != false) {
        Permission = other.Permission;
      }
      // Combines both unknown field sets; the result stays null only when both are null.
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
            // Any unmatched tag lands here and is kept rather than dropped. This includes a known
            // field number sent with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field number appears more than once in the input, each read overwrites the
            // previous one, so the last value wins.
            DocName = input.ReadString();
            break;
          }
          case 18: {
            ObjectName = input.ReadString();
            break;
          }
          case 26: {
            ProfileName = input.ReadString();
            break;
          }
          case 32: {
            // Reads a varint; any non-zero value becomes true.
            Permission = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
