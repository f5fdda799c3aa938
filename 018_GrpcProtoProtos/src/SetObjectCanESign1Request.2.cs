/*
 * Holds a protobuf request message with three string fields and one bool field, and gives it copy,
 * equality, hashing, diagnostic text, binary sizing, writing and parsing. WriteTo hands off to the
 * runtime, which calls back into InternalWriteTo, and MergeFrom(CodedInputStream) does the same
 * through InternalMergeFrom. Fields at their default value (empty string or false) are left off
 * the wire and skipped when merging. Tags that this type does not know are kept in _unknownFields,
 * so they are written out again unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages

  public sealed class SetObjectCanESign1Request : pb::IMessage<SetObjectCanESign1Request>
      , pb::IBufferMessage {
    /// <summary>
    /// One shared parser whose factory builds a fresh empty message for each parse, which is then
    /// filled through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<SetObjectCanESign1Request> _parser = new pb::MessageParser<SetObjectCanESign1Request>(() => new SetObjectCanESign1Request());
    /// <summary>
    /// Stays null until an unrecognised tag is parsed or merged in; every user of it checks for
    /// null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetObjectCanESign1Request> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[22]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanESign1Request() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanESign1Request(SetObjectCanESign1Request other) : this() {
      DocName = other.DocName;
      ObjectName = other.ObjectName;
      ProfileName = other.ProfileName;
      Permission = other.Permission;
      // The strings and the bool are immutable values and can be assigned directly, but the
      // unknown-field set is cloned so the copy and the original never share one mutable set.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanESign1Request Clone() {
      return new SetObjectCanESign1Request(this);
    }

    /// <summary>Field number for the "doc_name" field.</summary>
    public const int DocNameFieldNumber = 1;
    /// <summary>
    /// Starts as "" and the setter rejects null, so the Length checks in hashing, writing, sizing
    /// and merging never meet a null string.
    /// </summary>
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "object_name" field.</summary>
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

    /// <summary>Field number for the "profile_name" field.</summary>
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
      // The as-cast turns an object of any other type into null, which the typed overload then
      // treats as unequal.
      return Equals(other as SetObjectCanESign1Request);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(SetObjectCanESign1Request other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares ordinally, so names that differ only in case or culture count as
      // different.
      if (DocName != other.DocName) return false;
      if (ObjectName != other.ObjectName) return false;
      if (ProfileName != other.ProfileName) return false;
      if (Permission != other.Permission) return false;
      // The static object.Equals returns true when both sets are null, so two messages without
      // unknown fields still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default-valued fields add nothing to the hash; this matches Equals, because two equal
      // messages hold the same values in every field.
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
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the runtime, which calls InternalWriteTo below with a buffer-based write
      // context.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 does not emit a field that holds its default value, so an empty DocName produces no
      // bytes at all.
      if (DocName.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type that strings use.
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
        // Tag 32 is (field 4 << 3) | wire type 0, a varint; true is encoded as the single byte 1.
        output.WriteRawTag(32);
        output.WriteBool(Permission);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after the known ones, so tags this type could not read
        // survive a parse-and-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // Each string costs one tag byte plus its length prefix and UTF-8 bytes; for DocName "abc"
        // that is 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (ObjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
      }
      if (ProfileName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfileName);
      }
      if (Permission != false) {
        // One byte for tag 32 and one byte for the varint value of true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(SetObjectCanESign1Request other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-default values from other overwrite this message, so an empty string or false in
      // other cannot clear a value that is already set here.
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
      // Combines both unknown-field sets, so unrecognised data from both messages is kept.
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
            // Any tag not matched below, including a known field number sent with an unexpected
            // wire type, is stored as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same field appears more than once, each read overwrites the last, so the
            // final occurrence wins.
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
            // Tag 32 carries a varint that is decoded as a bool.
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
