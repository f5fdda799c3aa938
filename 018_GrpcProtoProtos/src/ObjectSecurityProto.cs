/*
 * Holds a protobuf message made of three optional security sub-messages and an audit text, and
 * converts it to and from the wire format. Parsing goes through Parser or
 * MergeFrom(CodedInputStream), both ending in InternalMergeFrom; writing goes through WriteTo into
 * InternalWriteTo, and CalculateSize returns the matching byte count. Absent sub-messages are
 * null, while AuditMessage starts as an empty string and its setter rejects null, so the Length
 * checks in hashing, sizing and writing can read it directly. Fields the parser does not recognise
 * are kept in _unknownFields and are written back out, compared and copied along with the known
 * ones.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages
public sealed class ObjectSecurityProto : pb::IMessage<ObjectSecurityProto>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory gives each parse a fresh, empty instance to merge bytes into.
  /// </summary>
  private static readonly pb::MessageParser<ObjectSecurityProto> _parser = new pb::MessageParser<ObjectSecurityProto>(() => new ObjectSecurityProto());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<ObjectSecurityProto> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is fetched by its position in the message list of the SecurityReflection file
    // descriptor, not by name.
    get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[57]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ObjectSecurityProto() {
    // An empty string is the proto3 default, so a new message has no audit text to serialize.
    auditMessage_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ObjectSecurityProto(ObjectSecurityProto other) : this() {
    // Sub-messages are deep-copied with Clone, so changes to the copy's nested messages do not
    // reach the original; the string is assigned directly because strings are immutable.
    parentSecurity_ = other.parentSecurity_ != null ? other.parentSecurity_.Clone() : null;
    canEditDoAction_ = other.canEditDoAction_ != null ? other.canEditDoAction_.Clone() : null;
    canEsign_ = other.canEsign_ != null ? other.canEsign_.Clone() : null;
    auditMessage_ = other.auditMessage_;
    // Unknown fields are cloned as well, so a copy re-serializes to the same bytes as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public ObjectSecurityProto Clone() {
    return new ObjectSecurityProto(this);
  }

  /// <summary>Field number for the "ParentSecurity" field.</summary>
  public const int ParentSecurityFieldNumber = 1;
  /// <summary>
  /// Null means the field is absent; it is then skipped by hashing, sizing, writing and merging.
  /// </summary>
  private global::GrpcProto.Protos.GraphicSecurityProto parentSecurity_;
  /// <summary>
  ///全局对于业务对象的安全策略
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::GrpcProto.Protos.GraphicSecurityProto ParentSecurity {
    get { return parentSecurity_; }
    set {
      // Assigning null clears the field, and the field is then left out of the encoded output.
      parentSecurity_ = value;
    }
  }

  /// <summary>Field number for the "CanEditDoAction" field.</summary>
  public const int CanEditDoActionFieldNumber = 2;
  private global::GrpcProto.Protos.LocalSecurityConfigProto canEditDoAction_;
  /// <summary>
  ///是否具有编辑Do中的某个动作的权限
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::GrpcProto.Protos.LocalSecurityConfigProto CanEditDoAction {
    get { return canEditDoAction_; }
    set {
      canEditDoAction_ = value;
    }
  }

  /// <summary>Field number for the "CanEsign" field.</summary>
  public const int CanEsignFieldNumber = 3;
  private global::GrpcProto.Protos.LocalSecurityConfigProto canEsign_;
  /// <summary>
  ///是否支持电子签名
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::GrpcProto.Protos.LocalSecurityConfigProto CanEsign {
    get { return canEsign_; }
    set {
      canEsign_ = value;
    }
  }

  /// <summary>Field number for the "AuditMessage" field.</summary>
  public const int AuditMessageFieldNumber = 4;
  private string auditMessage_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string AuditMessage {
    get { return auditMessage_; }
    set {
      // CheckNotNull throws on null, so callers clear the text by assigning an empty string.
      auditMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as ObjectSecurityProto);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(ObjectSecurityProto other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and otherwise calls the nested message's own Equals,
    // so sub-messages are compared by value.
    if (!object.Equals(ParentSecurity, other.ParentSecurity)) return false;
    if (!object.Equals(CanEditDoAction, other.CanEditDoAction)) return false;
    if (!object.Equals(CanEsign, other.CanEsign)) return false;
    if (AuditMessage != other.AuditMessage) return false;
    // Unknown fields count too: two messages with the same known fields but different unrecognised
    // bytes are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // The hash XORs in only set fields, starting from 1, so a default message hashes to 1 and
    // messages that Equals accepts produce the same hash.
    int hash = 1;
    if (parentSecurity_ != null) hash ^= ParentSecurity.GetHashCode();
    if (canEditDoAction_ != null) hash ^= CanEditDoAction.GetHashCode();
    if (canEsign_ != null) hash ^= CanEsign.GetHashCode();
    if (AuditMessage.Length != 0) hash ^= AuditMessage.GetHashCode();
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
    // WriteRawMessage hands the stream to InternalWriteTo below.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (parentSecurity_ != null) {
      // Each tag is the field number shifted left by three, ORed with wire type 2
      // (length-delimited): field 1 gives 1 << 3 | 2 = 10, and fields 2, 3 and 4 give 18, 26 and
      // 34. Fields are written in field-number order.
      output.WriteRawTag(10);
      output.WriteMessage(ParentSecurity);
    }
    if (canEditDoAction_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(CanEditDoAction);
    }
    if (canEsign_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(CanEsign);
    }
    // An empty string is not written, so reading the bytes back still yields the empty default.
    if (AuditMessage.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(AuditMessage);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (parentSecurity_ != null) {
      // The added 1 is the tag byte, since every tag here fits in one byte; ComputeMessageSize
      // covers the length prefix plus the nested body.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ParentSecurity);
    }
    if (canEditDoAction_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CanEditDoAction);
    }
    if (canEsign_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CanEsign);
    }
    if (AuditMessage.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AuditMessage);
    }
    if (_unknownFields != null) {
      // Unknown fields are counted here because InternalWriteTo also writes them, keeping the size
      // equal to the bytes produced.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(ObjectSecurityProto other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    if (other.parentSecurity_ != null) {
      // A sub-message that is present in both is merged field by field rather than replaced, so
      // fields set only on this side survive.
      if (parentSecurity_ == null) {
        ParentSecurity = new global::GrpcProto.Protos.GraphicSecurityProto();
      }
      ParentSecurity.MergeFrom(other.ParentSecurity);
    }
    if (other.canEditDoAction_ != null) {
      if (canEditDoAction_ == null) {
        CanEditDoAction = new global::GrpcProto.Protos.LocalSecurityConfigProto();
      }
      CanEditDoAction.MergeFrom(other.CanEditDoAction);
    }
    if (other.canEsign_ != null) {
      if (canEsign_ == null) {
        CanEsign = new global::GrpcProto.Protos.LocalSecurityConfigProto();
      }
      CanEsign.MergeFrom(other.CanEsign);
    }
    // An empty AuditMessage in the source does not clear a non-empty one here.
    if (other.AuditMessage.Length != 0) {
      AuditMessage = other.AuditMessage;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom, which adds to the current contents instead of
    // resetting them first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input or the current length limit is used up, which ends the
    // loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not matched below is stored instead of being dropped. This includes a known
          // field number sent with a different wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If the same field appears more than once in the input, each occurrence is merged into
          // the same instance, which matches the behaviour of MergeFrom.
          if (parentSecurity_ == null) {
            ParentSecurity = new global::GrpcProto.Protos.GraphicSecurityProto();
          }
          input.ReadMessage(ParentSecurity);
          break;
        }
        case 18: {
          if (canEditDoAction_ == null) {
            CanEditDoAction = new global::GrpcProto.Protos.LocalSecurityConfigProto();
          }
          input.ReadMessage(CanEditDoAction);
          break;
        }
        case 26: {
          if (canEsign_ == null) {
            CanEsign = new global::GrpcProto.Protos.LocalSecurityConfigProto();
          }
          input.ReadMessage(CanEsign);
          break;
        }
        case 34: {
          // For a repeated string field, the last value read overwrites any earlier one.
          AuditMessage = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
