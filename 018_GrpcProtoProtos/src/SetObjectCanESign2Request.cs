/*
 * Holds a request message of three string fields and converts it to and from the protocol buffer
 * wire format through the Google.Protobuf runtime. Reading enters through Parser or
 * MergeFrom(CodedInputStream), which hand control to InternalMergeFrom. Writing enters through
 * WriteTo, which reaches InternalWriteTo, while CalculateSize predicts the byte count for the same
 * fields. Each string defaults to empty and is left off the wire when empty, so equality, hashing,
 * sizing and merging all treat an empty string as unset. Tags this type does not define are kept
 * in _unknownFields and written back out.
 */
using pb = global::Google.Protobuf;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace GrpcProto.Protos {
#region Designer generated code
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class SetObjectCanESign2Request : pb::IMessage<SetObjectCanESign2Request>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory builds a fresh empty instance for each parse.
  /// </summary>
  private static readonly pb::MessageParser<SetObjectCanESign2Request> _parser = new pb::MessageParser<SetObjectCanESign2Request>(() => new SetObjectCanESign2Request());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, so every use checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<SetObjectCanESign2Request> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::Reflection.MessageDescriptor Descriptor {
    // Looks the descriptor up by position in the reflection class's message list, so this index
    // must match the message's place in that list.
    get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[23]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetObjectCanESign2Request() {
    // Fields start as empty strings rather than null, which the Length checks in hashing, writing,
    // sizing and merging rely on.
    docName_ = "";
    objectName_ = "";
    profilesAndPermissions_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetObjectCanESign2Request(SetObjectCanESign2Request other) : this() {
    docName_ = other.docName_;
    objectName_ = other.objectName_;
    profilesAndPermissions_ = other.profilesAndPermissions_;
    // Strings are immutable, so copying the references is enough, but the unknown-field set is
    // cloned so the copy does not share it.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public SetObjectCanESign2Request Clone() {
    return new SetObjectCanESign2Request(this);
  }

  /// <summary>Field number for the "docName" field.</summary>
  public const int DocNameFieldNumber = 1;
  private string docName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DocName {
    get { return docName_; }
    set {
      // Null is rejected with an exception; to clear the field, assign an empty string.
      docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "objectName" field.</summary>
  public const int ObjectNameFieldNumber = 2;
  private string objectName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ObjectName {
    get { return objectName_; }
    set {
      objectName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "profilesAndPermissions" field.</summary>
  public const int ProfilesAndPermissionsFieldNumber = 3;
  private string profilesAndPermissions_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ProfilesAndPermissions {
    get { return profilesAndPermissions_; }
    set {
      profilesAndPermissions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as SetObjectCanESign2Request);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(SetObjectCanESign2Request other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (DocName != other.DocName) return false;
    if (ObjectName != other.ObjectName) return false;
    if (ProfilesAndPermissions != other.ProfilesAndPermissions) return false;
    // The static object.Equals returns true when both sets are null and false when only one is.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Empty fields add nothing, so a message with all defaults and no unknown fields hashes to 1.
    if (DocName.Length != 0) hash ^= DocName.GetHashCode();
    if (ObjectName.Length != 0) hash ^= ObjectName.GetHashCode();
    if (ProfilesAndPermissions.Length != 0) hash ^= ProfilesAndPermissions.GetHashCode();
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
    if (DocName.Length != 0) {
      // The tag is the field number shifted left three bits, combined with wire type 2 for
      // length-delimited data: 1<<3|2 = 10, and likewise 18 and 26 for fields 2 and 3.
      output.WriteRawTag(10);
      output.WriteString(DocName);
    }
    if (ObjectName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ObjectName);
    }
    if (ProfilesAndPermissions.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(ProfilesAndPermissions);
    }
    if (_unknownFields != null) {
      // Unknown fields are written after the known ones, so data read under unrecognised tags is
      // passed on.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (DocName.Length != 0) {
      // One byte for the tag, because each tag is below 128 and fits in one varint byte, plus what
      // ComputeStringSize returns for the length prefix and UTF-8 bytes. For "ab" that is 1 + 1 +
      // 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
    }
    if (ObjectName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
    }
    if (ProfilesAndPermissions.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfilesAndPermissions);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(SetObjectCanESign2Request other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite, so an empty string in other cannot clear a value already
    // set here.
    if (other.DocName.Length != 0) {
      DocName = other.DocName;
    }
    if (other.ObjectName.Length != 0) {
      ObjectName = other.ObjectName;
    }
    if (other.ProfilesAndPermissions.Length != 0) {
      ProfilesAndPermissions = other.ProfilesAndPermissions;
    }
    // Combines both unknown-field sets, creating one if only other has any.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage routes parsing into InternalMergeFrom below.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        case 10: {
          // If the same tag appears again later in the input, its value overwrites this one, so
          // the last occurrence wins.
          DocName = input.ReadString();
          break;
        }
        case 18: {
          ObjectName = input.ReadString();
          break;
        }
        case 26: {
          ProfilesAndPermissions = input.ReadString();
          break;
        }
        default: {
          // Any other tag goes to the unknown set, including a known field number that arrives
          // with a different wire type, since its tag value then matches no case.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        }
      }
    }
  }

}

#endregion
}
