/*
 * Holds a protobuf message with three optional nested security submessages and an audit string,
 * and handles its binary encoding through the Google.Protobuf buffer API. Parsing enters through
 * Parser or MergeFrom(CodedInputStream) and reaches InternalMergeFrom, which reads tags until
 * input ends. Writing enters through WriteTo and reaches InternalWriteTo, and CalculateSize must
 * count exactly the bytes that method emits. Tags this class does not recognise are kept in an
 * unknown-field set, written back out, and included in size, equality and hashing. Clone calls
 * Clone on each non-null submessage.
 */
#pragma warning disable 1591, 0612, 3021, 8981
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
public sealed class ObjectSecurityProto : pb::IMessage<ObjectSecurityProto>
    , pb::IBufferMessage
{
    /// <summary>
    /// The factory makes an empty instance, which parsing then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ObjectSecurityProto> _parser = new pb::MessageParser<ObjectSecurityProto>(() => new ObjectSecurityProto());
    /// <summary>
    /// Stays null until an unrecognised tag is parsed or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<ObjectSecurityProto> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Uses position 57 in the reflection file's message list, so that list's order must match
      // this type.
      get { return global::GrpcProto.Protos.SecurityReflection.Descriptor.MessageTypes[57]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ObjectSecurityProto() {
      // Starting at "" instead of null lets every AuditMessage.Length check below run without a
      // null test.
      auditMessage_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ObjectSecurityProto(ObjectSecurityProto other) : this() {
      // Submessages are cloned so that later edits to the copy do not reach the source; the string
      // is immutable and can be shared.
      parentSecurity_ = other.parentSecurity_ != null ? other.parentSecurity_.Clone() : null;
      canEditDoAction_ = other.canEditDoAction_ != null ? other.canEditDoAction_.Clone() : null;
      canEsign_ = other.canEsign_ != null ? other.canEsign_.Clone() : null;
      auditMessage_ = other.auditMessage_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public ObjectSecurityProto Clone() {
      return new ObjectSecurityProto(this);
    }

    /// <summary>Field number for the "ParentSecurity" field.</summary>
    public const int ParentSecurityFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent, and absent submessages are neither written nor counted in
    /// size.
    /// </summary>
    private global::GrpcProto.Protos.GraphicSecurityProto parentSecurity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::GrpcProto.Protos.GraphicSecurityProto ParentSecurity {
      get { return parentSecurity_; }
      set {
        parentSecurity_ = value;
      }
    }

    /// <summary>Field number for the "CanEditDoAction" field.</summary>
    public const int CanEditDoActionFieldNumber = 2;
    private global::GrpcProto.Protos.LocalSecurityConfigProto canEditDoAction_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AuditMessage {
      get { return auditMessage_; }
      set {
        // Null is rejected here, which keeps the rule that auditMessage_ is never null.
        auditMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ObjectSecurityProto);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(ObjectSecurityProto other) {
      // object.Equals treats two null submessages as equal and otherwise uses the submessage's own
      // Equals, so the comparison is by value and not by reference.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(ParentSecurity, other.ParentSecurity)) return false;
      if (!object.Equals(CanEditDoAction, other.CanEditDoAction)) return false;
      if (!object.Equals(CanEsign, other.CanEsign)) return false;
      if (AuditMessage != other.AuditMessage) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field, so absent fields and an empty
      // string leave the hash unchanged.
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Gives the JSON diagnostic form of the message, not the binary form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage passes control to InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (parentSecurity_ != null) {
        // A tag is the field number shifted left by 3, combined with wire type 2
        // (length-delimited): field 1 gives 10, field 2 gives 18, field 3 gives 26, and field 4
        // gives 34.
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
      // An empty string is the default and is skipped, so a reader cannot tell an empty audit
      // message from one that was never set.
      if (AuditMessage.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(AuditMessage);
      }
      // Unknown fields go out after the known ones, which preserves data from senders that use a
      // newer schema.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (parentSecurity_ != null) {
        // The leading 1 is the one-byte tag, because field numbers below 16 fit in a single varint
        // byte; ComputeMessageSize also counts the length prefix.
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
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(ObjectSecurityProto other) {
      // Merging from null is a no-op.
      if (other == null) {
        return;
      }
      // Submessages are merged field by field and not replaced; an empty instance is created first
      // if this side has none.
      if (other.parentSecurity_ != null) {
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
      // The string is overwritten only when the other side's string is non-empty, so merging never
      // clears an existing audit message.
      if (other.AuditMessage.Length != 0) {
        AuditMessage = other.AuditMessage;
      }
      // Unknown fields from both messages are combined instead of one set replacing the other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage passes control to InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // An unmatched tag is stored together with its value, so it survives a parse-and-write
            // round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same submessage field appears more than once, each later occurrence merges
            // into the existing instance; for the string field at tag 34, the last value read
            // wins.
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
            // ReadString returns a non-null string, so the setter's null check passes.
            AuditMessage = input.ReadString();
            break;
          }
        }
      }
    }
  }
#endregion
}
#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
