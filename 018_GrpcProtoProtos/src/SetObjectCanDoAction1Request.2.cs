/*
 * Holds a request with three strings (DocName, ObjectName, ProfileName) and one bool (Permission),
 * and converts it to and from the protobuf binary format. Encoding and decoding follow proto3
 * defaults: an empty string or a false bool is never written, so it reads back as the default.
 * CalculateSize and InternalWriteTo skip exactly the same fields, and both must keep doing so for
 * the sizes to match the bytes written. Fields with tags this type does not know are kept in
 * _unknownFields, so they survive parsing and are written out again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class SetObjectCanDoAction1Request : pb::IMessage<SetObjectCanDoAction1Request>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser builds each new instance through the parameterless constructor, so a
    /// parsed message starts with empty strings before any fields are read.
    /// </summary>
    private static readonly pb::MessageParser<SetObjectCanDoAction1Request> _parser = new pb::MessageParser<SetObjectCanDoAction1Request>(() => new SetObjectCanDoAction1Request());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, and every use below checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetObjectCanDoAction1Request> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's schema by its position in the message list of the
      // SecurityReflection file descriptor, so that position must match the order of messages in
      // the schema.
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
      // The strings start as empty rather than null, so DocName.Length and the other checks below
      // never see null.
      OnConstruction();
      docName_ = "";
      objectName_ = "";
      profileName_ = "";
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction1Request(SetObjectCanDoAction1Request other) : this() {
      docName_ = other.docName_;
      objectName_ = other.objectName_;
      profileName_ = other.profileName_;
      permission_ = other.permission_;
      // The strings can be shared because .NET strings are immutable, but the unknown-field set is
      // cloned so the copy does not share it with the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanDoAction1Request Clone() {
      return new SetObjectCanDoAction1Request(this);
    }

    /// <summary>Field number for the "docName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // Rejects null by throwing ArgumentNullException, which keeps the field from ever holding
        // null; pass "" to clear it.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "objectName" field.</summary>
    public const int ObjectNameFieldNumber = 2;
    private string objectName_;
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
    private string profileName_;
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
      // Passes null for any object that is not this type, and the typed overload returns false for
      // null.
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
      // String != compares content by ordinal value, not by reference.
      if (DocName != other.DocName) return false;
      if (ObjectName != other.ObjectName) return false;
      if (ProfileName != other.ProfileName) return false;
      if (Permission != other.Permission) return false;
      // The static object.Equals treats two null unknown-field sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Default fields are skipped, so a message with every field empty or false hashes to 1 plus
      // any unknown fields. This agrees with Equals, because default values compare equal anyway.
      int hash = 1;
      if (DocName.Length != 0) hash ^= DocName.GetHashCode();
      if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
      if (ProfileName.Length != 0) hash ^= ProfileName.GetHashCode();
      if (Permission != false) hash ^= Permission.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Gives a JSON-style text of the message for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes through the buffer path, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2, meaning length-delimited. Tags 18 and 26 are fields 2
      // and 3 with the same wire type.
      if (DocName.Length != 0) {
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
        // Tag 32 is field 4 with wire type 0 (varint), and true is written as a single byte.
        output.WriteRawTag(32);
        output.WriteBool(Permission);
      }
      // Unknown fields are written last, in the order they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // Each string costs one tag byte plus a varint length plus its UTF-8 bytes, so DocName
        // "abc" adds 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (ObjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
      }
      if (ProfileName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfileName);
      }
      if (Permission != false) {
        // One tag byte plus one byte for the encoded true.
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
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-empty strings and a true Permission overwrite this message. Merging cannot clear
      // a field: merging a message with Permission false into one with true leaves it true.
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
      // Combines both sets of unknown fields instead of replacing them.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads through the buffer path, which ends up in InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. If a field appears more
      // than once, the last value read wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below, including a known field number with an unexpected wire
            // type, is kept as an unknown field rather than rejected.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Goes through the property setter, so the null check applies here as well.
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
            Permission = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
