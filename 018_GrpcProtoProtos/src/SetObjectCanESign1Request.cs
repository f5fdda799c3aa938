/*
 * Holds one request message of three strings and a flag, and moves it to and from the protobuf
 * binary wire format. InternalWriteTo and CalculateSize agree field by field: empty strings and a
 * false flag are skipped, so a message holding only defaults writes zero bytes. InternalMergeFrom
 * reads tags until the input ends and keeps any tag it does not recognise in _unknownFields. Those
 * fields are written back out and take part in size, equality and hashing. Clone and MergeFrom
 * copy state between instances, and MergeFrom only ever overwrites with non-default values.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed partial class SetObjectCanESign1Request : pb::IMessage<SetObjectCanESign1Request>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser instance is shared across all threads. Its factory builds a fresh message for
    /// each parse, so parses never share state.
    /// </summary>
    private static readonly pb::MessageParser<SetObjectCanESign1Request> _parser = new pb::MessageParser<SetObjectCanESign1Request>(() => new SetObjectCanESign1Request());
    /// <summary>
    /// Stays null until an unrecognised tag is parsed or merged in. Every reader of it tests for
    /// null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SetObjectCanESign1Request> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by its position in the shared reflection descriptor's message
      // list, not by its name.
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
      // OnConstruction is a partial method. With no implementing part, the language removes this
      // call entirely.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanESign1Request(SetObjectCanESign1Request other) : this() {
      // Strings are immutable, so copying the references is enough. The unknown fields are cloned,
      // so later merges into the copy leave the source untouched.
      docName_ = other.docName_;
      objectName_ = other.objectName_;
      profileName_ = other.profileName_;
      permission_ = other.permission_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SetObjectCanESign1Request Clone() {
      return new SetObjectCanESign1Request(this);
    }

    /// <summary>Field number for the "DocName" field.</summary>
    public const int DocNameFieldNumber = 1;
    private string docName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DocName {
      get { return docName_; }
      set {
        // CheckNotNull throws on null. Because of that, the field never holds null, which the
        // Length checks in hashing, sizing and writing rely on.
        docName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ObjectName" field.</summary>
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

    /// <summary>Field number for the "ProfileName" field.</summary>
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
    /// <summary>
    /// False is the default and is never written. A receiver therefore cannot tell an explicit
    /// false from an absent field.
    /// </summary>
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
      // String == compares by value. Two separately parsed messages with the same text are equal.
      if (DocName != other.DocName) return false;
      if (ObjectName != other.ObjectName) return false;
      if (ProfileName != other.ProfileName) return false;
      if (Permission != other.Permission) return false;
      // The static object Equals treats two null unknown-field sets as equal. Messages with no
      // unknown fields therefore compare on the four fields alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out of the hash. For example, a message with all defaults and no
      // unknown fields hashes to 1.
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
      // WriteRawMessage hands control to InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits, joined with the wire type. 10 is
      // 1<<3|2, a length-delimited string. 18 and 26 are fields 2 and 3 the same way. 32 is
      // 4<<3|0, a varint. Fields go out in field-number order.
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
        output.WriteRawTag(32);
        output.WriteBool(Permission);
      }
      if (_unknownFields != null) {
        // Unknown fields are appended after the known ones. A message can therefore pass through
        // this type without losing data.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (DocName.Length != 0) {
        // One tag byte is added to ComputeStringSize, which counts the length prefix plus the
        // UTF-8 bytes. For example, DocName "abc" adds 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DocName);
      }
      if (ObjectName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectName);
      }
      if (ProfileName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProfileName);
      }
      if (Permission != false) {
        // One tag byte plus one varint byte encodes true.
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
      // Merging a null message does nothing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite the current ones. A merge can never reset a field back
      // to empty or false.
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
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 is an end-group marker. Returning here leaves it for an enclosing group reader
      // to handle.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // This branch catches any unmatched tag. That includes a known field number sent with
            // a different wire type; for example, tag 8 is field 1 as a varint. Such tags are kept
            // as unknown fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, each read overwrites the last, so the final
            // occurrence wins.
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
            // ReadBool reads a varint and treats any nonzero value as true.
            Permission = input.ReadBool();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
